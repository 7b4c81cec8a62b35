// Stand-in for DataObject from the VB run-time type library (VBRUN), which this machine does not
// have. ComCtl3 only passes the OLE drag data object along, so it needs no members here.
namespace VBRUN
{
	public interface DataObject
	{
	}
}
