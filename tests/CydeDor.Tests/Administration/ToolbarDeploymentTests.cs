using GlobalLibrary;
using HelperLibrary;
using Xunit;

namespace CydeDor.Tests
{
    /// <summary>
    /// The organisation's tool bar buttons as the administration settings grid deploys them: its
    /// checked combo gives the checked buttons by name, and each reads as shown.
    /// </summary>
    public class ToolbarDeploymentTests
    {
        [Fact]
        public void CheckedButtonsReadAsShown()
        {
            MapArrayList<int, bool> shown = (MapArrayList<int, bool>)SettingItem.ConvertToValueType(SettingValueTypes.ToolbarShowHideButtons, "Status, Chat");

            Assert.True(shown[shown.BinarySearch((int)ToolStripItemType.Status)].Value);
            Assert.True(shown[shown.BinarySearch((int)ToolStripItemType.Chat)].Value);
            Assert.True(shown.BinarySearch((int)ToolStripItemType.Administration) < 0);
        }
    }
}
