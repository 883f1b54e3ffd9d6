// Stands in for stdole.dll's IPictureDisp, the picture a command bar button shows. (The served stdole
// package is an empty facade whose types are forwarded to an assembly that is not on this machine.)
namespace stdole
{
	/// <summary>A picture: its handle, kind and size (in HIMETRIC units, as OLE gives them).</summary>
	public interface IPictureDisp
	{
		int Handle { get; }
		short Type { get; }
		int Width { get; }
		int Height { get; }
	}
}
