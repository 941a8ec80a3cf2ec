/*
 * Three plain data classes describe a user profile, that user's images and a showroom address. An
 * OlxUserData instance holds an array of OlxUserImages and one OlxShowroomAddress. Every property
 * simply reads and writes its own private field, with no validation or conversion. No call order
 * is needed, and none of the types holds shared state.
 */
using System.Diagnostics;

namespace Obsalin;
#nullable enable
/// <summary>
/// The empty constructor assigns nothing, so a new instance has false booleans, an id of 0 and null
/// for every reference property until each one is set.
/// </summary>
public class OlxUserData
{
	public string? about
	{
		get => nr;
		set => nr = value;
	}

	public bool anonymous {
		get => ns;
		set => ns = value;
	}
	public bool has_phone {
		get => nt;
		set => nt = value;
	}
	public int id {
		get => nu;
		set => nu = value;
	}
	public OlxUserImages[]? images {
		get => nv;
		set => nv = value;
	}
	public bool is_banned {
		get => nw;
		set => nw = value;
	}
	public bool is_business {
		get => nx;
		set => nx = value;
	}
	public bool is_phone_visible {
		get => ny;
		set => ny = value;
	}
	public string? lang {
		get => nz;
		set => nz = value;
	}
	/// <summary>
	/// Typed as object, this accepts a value of any shape and checks nothing, so readers must test
	/// its runtime type before using it.
	/// </summary>
	public object? locations {
		get => oa;
		set => oa = value;
	}
	public string? name {
		get => ob;
		set => ob = value;
	}
	public bool name_provided {
		get => oc;
		set => oc = value;
	}
	public string? phone {
		get => od;
		set => od = value;
	}
	public OlxShowroomAddress? showroom_address {
		get => oe;
		set => oe = value;
	}
	public string? verification_status {
		get => of;
		set => of = value;
	}
	public OlxUserData()
	{
	}
	/// <summary>
	/// Hiding the backing fields in debugger windows means each value appears once, under its
	/// property name, rather than twice.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? nr;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool ns;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool nt;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int nu;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private OlxUserImages[]? nv;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool nw;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool nx;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool ny;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? nz;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private object? oa;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? ob;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool oc;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? od;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private OlxShowroomAddress? oe;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? of;
}
/// <summary>
/// This id is a long, while OlxUserData.id is an int, so copying one into the other needs a range
/// check.
/// </summary>
public class OlxUserImages
{
	/// <summary>
	/// The property type is non-nullable, but the field starts as null because the constructor sets
	/// nothing, so a new instance returns null here until it is assigned.
	/// </summary>
	public string external_id {
		get => og;
		set => og = value;
	}
	public int height {
		get => oh;
		set => oh = value;
	}
	public long id {
		get => oi;
		set => oi = value;
	}
	public string url {
		get => oj;
		set => oj = value;
	}
	public OlxUserImages()
	{
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? og;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int oh;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private long oi;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? oj;
}
public class OlxShowroomAddress
{
	public string? Pincode {
		get => ok;
		set => ok = value;
	}
	public string? addressLine1 {
		get => ol;
		set => ol = value;
	}
	public string? addressLine2 {
		get => om;
		set => om = value;
	}
	public string? locality {
		get => oo;
		set => oo = value;
	}
	public string? city {
		get => op;
		set => op = value;
	}
	public string? state {
		get => oq;
		set => oq = value;
	}
	/// <summary>
	/// Latitude and longitude are kept as strings, so converting them to numbers is up to the
	/// caller, and a null or unparsable value is stored without complaint.
	/// </summary>
	public string? latitude {
		get => os;
		set => os = value;
	}
	public string? longitude {
		get => ot;
		set => ot = value;
	}
	public OlxShowroomAddress()
	{
	}
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? ok;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? ol;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? om;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? oo;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? op;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? oq;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? os;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string? ot;
}
