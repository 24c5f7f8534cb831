// Stand-in for the native C++ runtime's and the host's types: empty shells that the module's
// pointers point at. Only NativeGuid, eg and ej (passed by value) have a size.
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct NativeGuid { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct eg { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ej { }
	internal struct _Ref_count_base { }
	/// <summary>
	/// An empty C# struct has a size of one byte. Unlike the native types, these shells can only be
	/// used through pointers, and sizeof or pointer steps on them would not match.
	/// </summary>
	internal struct aci { }
	internal struct acj { }
	internal struct ack { }
	internal struct acl { }
	internal struct acn { }
	internal struct aco { }
	internal struct acq { }
	internal struct acs { }
	internal struct acu { }
	internal struct acv { }
	internal struct acx { }
	internal struct acy { }
	internal struct adb { }
	internal struct adc { }
	internal struct ade { }
	internal struct adf { }
	internal struct adi { }
	internal struct adk { }
	internal struct adl { }
	internal struct adm { }
	internal struct ado { }
	internal struct adq { }
	internal struct dq { }
	internal struct er { }
	internal struct et { }
	internal struct ew { }
	internal struct fc { }
	internal struct fd { }
	internal struct fe { }
	internal struct ff { }
	internal struct fg { }
	internal struct fx { }
	internal struct gn { }
	internal struct go { }
	internal struct gp { }
	internal struct gq { }
	internal struct gr { }
	internal struct hc { }
	internal struct hd { }
	internal struct hm { }
	internal struct ic { }
	internal struct ie { }
	internal struct ig { }
	internal struct ih { }
	internal struct oa { }
	internal struct oo { }
	internal struct os { }
	internal struct ot { }
	internal struct oy { }
	internal struct oz { internal struct _Clear_guard { } }
	internal struct pd { internal struct _Clear_guard { } }
	internal struct pf { internal struct _Clear_guard { } }
	internal struct pj { internal struct _Clear_guard { } }
	internal struct pl { internal struct _Clear_guard { } }
	internal struct pn { internal struct _Clear_guard { } }
	internal struct po { }
	internal struct pq { }
	internal struct pr { }
	internal struct ps { }
	internal struct pv { }
	internal struct pz { }
	internal struct qa { }
	internal struct qb { }
	internal struct qe { }
	internal struct qg { }
	internal struct rk { }
	internal struct rl { }
	internal struct rm { }
	internal struct rn { }
	internal struct ro { }
	internal struct rp { }
	internal struct rq { }
	internal struct rr { }
	internal struct rs { }
	internal struct rt { }
	internal struct ru { }
	internal struct rw { }
	internal struct rx { }
	internal struct ry { }
	internal struct se { }
	internal struct sf { }
	internal struct sj { }
	internal struct sk { }
	internal struct sl { }
	internal struct sq { }
	internal struct sr { }
	internal struct ss { }
	internal struct st { }
	internal struct su { }
	internal struct sv { }
	internal struct sw { }
	internal struct sx { }
	internal struct sy { }
	internal struct tb { }
	internal struct tc { }
	internal struct tq { }
	internal struct tr { }
	internal struct ts { }
	internal struct tt { }
	internal struct tu { }
	internal struct tv { }
	internal struct ty { }
	internal struct uj { }
	internal struct un { }
	internal struct uo { }
	internal struct uu { }
	internal struct uw { }
	internal struct vh { }
	internal struct vi { }
	internal struct vp { }
	internal struct wd { }
	internal struct wf { }
	internal struct wg { }
	internal struct wh { }
	internal struct wi { }
	internal struct wj { }
	internal struct wk { }
	internal struct wl { }
	internal struct wm { }
	internal struct wn { }
	internal struct wo { }
	internal struct wp { }
	internal struct wq { }
	internal struct wr { }
	internal struct ws { }
	internal struct wt { }
	internal struct wu { }
	internal struct wv { }
	internal struct ww { }
	internal struct wx { }
	internal struct wy { }
	internal struct wz { }
	internal struct xa { }
	internal struct xb { }
	internal struct xc { }
	internal struct xo { }
	internal struct xp { }
	internal struct xq { }
	internal struct xr { }
	internal struct xs { }
	internal struct xz { }
	internal struct yb { }
	internal struct yc { }
}

namespace ATL { internal struct eu { } }
namespace Measure { internal struct ValueEx { } }
namespace d { internal struct __clr_placement_new_t { } }

namespace TFlex.Cam
{
	internal struct Tool { }
	internal struct ToolShankProp { }
	internal struct ToolHolderProp { }
	internal struct ToolExtensionProp { }
	internal struct ToolAdditionalParams { }
	internal interface IGeometrySetOwner { enum SourceType { } }
}

internal struct type_info { }
internal struct NativeRecord8A { }
internal struct NativeRecord8J { }
internal struct NativeRecord8K { }
internal struct NativeRecord8M { }
internal struct SelScnObj { }
internal struct CTFObject { }
internal struct CTfw32Doc { }
internal struct GeometricObject { }
internal struct xt { }
