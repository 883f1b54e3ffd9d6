// Stands in for stdole.dll's IPictureDisp, the picture a command bar button shows. (The served stdole
// package is an empty facade whose types are forwarded to an assembly that is not on this machine.)
namespace stdole
{
    /// <summary>A picture (the add-ins only hand it on, so no member is declared).</summary>
    public interface IPictureDisp
    {
    }
}
