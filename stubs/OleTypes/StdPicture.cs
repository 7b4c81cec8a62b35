// Stand-in for StdPicture from the OLE automation type library (stdole), which this machine does
// not have. ComCtl3 only passes the picture along, so it needs no members here.
namespace stdole
{
	public interface StdPicture
	{
	}
}
