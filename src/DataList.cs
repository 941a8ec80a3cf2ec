/*
 * A DataGridView that shows Datas again on a 300 ms timer, but only after AdaPerubahan is set, so
 * many changes between two ticks cost one rebind. The timer starts running as soon as the grid is
 * built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>
    /// A grid that shows Datas, and shows it again soon after AdaPerubahan is set.
    /// </summary>
    public class DataList<T> : DataGridView
    {
        private readonly Timer timerRedraw = new Timer { Interval = 300, Enabled = true };

        public List<T> Datas { get; set; }
        public bool AdaPerubahan { get; set; }

        public DataList()
        {
            timerRedraw.Tick += (sender, e) =>
            {
                if (AdaPerubahan)
                {
                    AdaPerubahan = false;
                    // ToList binds a new copy each time, so the grid gets a fresh source and later
                    // changes to Datas stay off screen until the next flag. Datas must be set
                    // first, or ToList throws on null.
                    DataSource = Datas.ToList();
                }
            };
        }

        protected override void Dispose(bool disposing)
        {
            timerRedraw.Dispose();
            base.Dispose(disposing);
        }
    }
}
