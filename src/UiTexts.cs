/*
 * The messages and button texts that the tool window shows or logs, kept as one settings object
 * that BaseConfig<UiTexts>.Current hands out. Each text has a Japanese default. The {ToolName} in
 * SessionNotCompleted is plain text in the string, and nothing here replaces it.
 */
using Sunny.UI;

namespace Obsalin
{
    /// <summary>
    /// The texts that the tool window shows and logs.
    /// </summary>
    public class UiTexts : BaseConfig<UiTexts>
    {
        public static string name = "情報";

        public string ReadyToStart { get; set; } = "準備ができました。";
        public string SessionNotCompleted { get; set; } = "{ToolName}の前回のセッションが完了していません。続けますか？";
        public string NoResultStop { get; set; } = "結果がないため停止しました。";
        public string ReachedLimitList { get; set; } = "リストの最後に達しました。";
        public string ReachedLimitScroll { get; set; } = "スクロールの上限に達しました。";
        public string ReachedLimitTarget { get; set; } = "対象数の上限に達しました";
        public string Data { get; set; } = "データ";
        public string GoToPage { get; set; } = "次のページへ";
        public string LinkNextPageNotFound { get; set; } = "次のページのリンクが見つかりません。";
        public string Start { get; set; } = "開始";
        public string Stop { get; set; } = "停止";
    }
}
