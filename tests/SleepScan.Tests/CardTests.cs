using System.IO;
using Xunit;

namespace SleepScan.Tests
{
    public class CardTests
    {
        [Fact]
        public void J2_BlankCardIsFoundAndOffersRegistration()
        {
            using (var app = new App())
            {
                app.Start();
                app.WaitFor("btn_NewLogin");
                Assert.True(app.Has("btn_DataInherit"));
            }
        }
    }
}
