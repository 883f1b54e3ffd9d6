/*
 * Contract for a view that can toggle full-screen mode or leave it.
 */
namespace CydeDor
{
    public interface IFullScreen
    {
        void ChangeFullScreen();
        void ExitFullScreen();
    }
}
