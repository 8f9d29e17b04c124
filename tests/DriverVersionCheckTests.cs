using DefectDataPreparation;
using Xunit;
using static Misc.Text.Message;

namespace Intellispec.Tests
{
    // The SQLite ODBC driver check of the defect data preparation: this machine has no
    // sqlite3odbc.dll in its system folder, which the check reports as the driver's error.
    public class DriverVersionCheckTests
    {
        [Fact]
        public void AMissingODBCDriverIsReported()
        {
            var msgs = new Recorder();
            Assert.False(new DriverVersionCheck().CheckSQLite3ODBCDriver(msgs));
            Assert.Equal(1, msgs.Count);
            Assert.Contains("sqlite3odbc.dll", msgs[0].NLMsg.MakeHumanReadableString(Selmerix.Localization.Msg.Mode.English));
        }
    }
}
