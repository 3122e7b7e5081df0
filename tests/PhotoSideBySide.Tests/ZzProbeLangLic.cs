namespace PhotoSideBySide.Tests
{
    public class ZzProbeLangLic
    {
        [Xunit.Fact]
        public void Probe()
        {
            System.IO.File.WriteAllText("/tmp/zzprobe.txt", "start\n");
            System.Windows.Forms.Application.ThreadException += (s, e) => System.IO.File.AppendAllText("/tmp/zzprobe.txt", e.Exception.ToString() + "\n");
            try { TestSupport.OpenMainWindow().Close(); } catch (System.Exception ex) { System.IO.File.AppendAllText("/tmp/zzprobe.txt", ex.Message); }
        }
    }
}
