using Xunit;

namespace SleepScan.Tests
{
    public class StartTests
    {
        [Fact]
        public void J8_ViewWithoutCardShowsNewestNightOrRefusesWrongPassword()
        {
            using (var app = new App(card: false))
            {
                Fixtures.StoredUser(app);
                var form = app.Start();
                Fixtures.LoginWithoutCard(app, Fixtures.Name, "wrong");
                Assert.True(((System.Windows.Forms.Label)Ui.Get(form, "label2")).Visible);

                app["newpassword"].Text = Fixtures.Pass;
                app.Click("btn_Check");
                var night = (SleepData)Ui.Get(form, "current_sleep_data");
                Assert.Equal(new System.DateTime(2026, 12, 5, 23, 0, 0), night.A01);
                Assert.Equal(GAMENID.MENU_SUTENJI, Ui.Get(form, "currentgamen_id"));
            }
        }
    }
}
