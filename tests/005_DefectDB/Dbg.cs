using System; using System.Windows.Forms; using Xunit; using DefectDB;
namespace Intellispec.Tests {
public class DbgTests : IDisposable {
  DefectDBViewerTests inner = new DefectDBViewerTests();
  public void Dispose() { inner.Dispose(); }
  [Fact] public void Dbg() {
    Exception ex = null; Application.ThreadException += (s,e) => ex = e.Exception;
    using (var timer = new Timer { Interval = 300 }) {
      timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms) System.IO.File.AppendAllText("/tmp/dbg009.txt", "OPEN " + f.GetType() + " " + f.Visible + " " + f.Text + "\n"); };
      timer.Start();
      var form = new FormDefectDBViewer(2, true, false);
      System.IO.File.AppendAllText("/tmp/dbg009.txt", "startup " + form._StartupOK + " ex " + ex + "\n");
    }
  }
}}
