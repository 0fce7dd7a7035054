using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using RALMEFEN.Utils;
using Xunit;
using static OperatorUI.Tests.AdminTestTools;

namespace OperatorUI.Tests
{
    /// <summary>
    /// The application settings dialog: the language the program starts in.
    /// </summary>
    public class AdminApplicationSettingsTests
    {
        // Job: another language picked and confirmed is kept for the next start (with the restart warning);
        // the language in use confirmed again saves nothing and warns of nothing.
        [Fact]
        public void Language_PickedAndConfirmed_IsKeptForTheNextStart()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            object saved = RegistryHelper.UserReadRegistryValue("SmartLogger2", "Culture", null);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                Localizer.SaveCulture("en-EN");
                using (var form = new FormApplicationSettings())
                {
                    form.Show();
                    Assert.Equal(0, CloseDialogs<Form>(() => Click(Field<Control>(form, "ultraButtonOK"))));
                }
                using (var form = new FormApplicationSettings())
                {
                    form.Show();
                    Field<EnumSwitch>(form, "comLanguage").SelectedIndex = 2;
                    Assert.Equal(1, CloseDialogs<Form>(() => Click(Field<Control>(form, "ultraButtonOK"))));
                }
                Localizer.Initialize();
                Assert.Equal("es-ES", Thread.CurrentThread.CurrentUICulture.Name);
                // the dialog opened after the restart shows the language picked
                using (var form = new FormApplicationSettings())
                {
                    form.Show();
                    Assert.Equal(2, Field<EnumSwitch>(form, "comLanguage").SelectedIndex);
                }
            }
            finally
            {
                Localizer.SaveCulture(saved as string ?? string.Empty);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
                CultureInfo.DefaultThreadCurrentUICulture = null;
                CultureInfo.DefaultThreadCurrentCulture = null;
            }
        }
    }
}
