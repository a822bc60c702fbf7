/*
 * Checks that a form started with the settings Reset saves comes up connected: the connection
 * label is hidden and the language list holds only the LANG_ID 1 row that Reset keeps, shown as
 * its id and name.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Fclock.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_with_saved_settings_comes_up_connected()
        {
            Helpers.Reset();
            using (Form1 form = new Form1())
            {
                Assert.False(Helpers.Get<ToolStripStatusLabel>(form, "StripConn").Available);
                ToolStripComboBox cmbLang = Helpers.Get<ToolStripComboBox>(form, "cmbLang");
                Assert.Equal(new object[] { "1 English" }, cmbLang.Items.Cast<object>().ToArray());
                Assert.Equal("1 English", cmbLang.SelectedItem);
            }
        }
    }
}
