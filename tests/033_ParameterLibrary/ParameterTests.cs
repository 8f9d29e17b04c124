using System.IO;
using Misc.PropertyDescriptionCompanion;
using ParameterLibrary;
using PSerialization.Attributes;
using PSerialization.FileElements;
using Xunit;
using Recorder = Misc.Text.Message.Recorder;

namespace Intellispec.Tests
{
    // A parameter of the library (the region offset, -500 to 500 pixels unless a limits file says
    // otherwise): described by its companion, edited within its limits, saved and loaded back.
    public class ParameterTests
    {
        public class Holder
        {
            [PSerializable] public PAR_AR_RegionOffset Offset = new PAR_AR_RegionOffset();
        }

        [Fact]
        public void AParameterIsDescribedByItsCompanion()
        {
            new PAR_AR_RegionOffset();
            Assert.Equal(typeof(PARCOMPANION_AR_RegionOffset), CompanionBase._GetClassForDescribedType(typeof(PAR_AR_RegionOffset)));
        }

        [Fact]
        public void AnEditOutsideTheLimitsIsHeldToThem()
        {
            var p = new PAR_AR_RegionOffset();
            p._Value = 120;
            Assert.Equal(120, p._Value);
            p._Value = 900;
            Assert.Equal(500, p._Value);
            p._Value = -900;
            Assert.Equal(-500, p._Value);
        }

        [Fact]
        public void AParameterSavedAndLoadedKeepsItsValue()
        {
            var holder = new Holder();
            holder.Offset._Value = -42;
            string path = Path.Combine(Run.TempFolder(), "parameter.xml");
            var msgs = new Recorder();
            Document.SimpleWrite(holder, path, msgs);

            object read = new Holder();
            Document.SimpleReadOrWriteDefault(ref read, path, msgs);
            Assert.False(msgs.NonRecoverableErrorAdded);
            Assert.Equal(-42, ((Holder)read).Offset._Value);
        }
    }
}
