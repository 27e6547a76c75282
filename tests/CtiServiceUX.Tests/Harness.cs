/*
 * Shared test scaffolding for the "cti" collection. One SqlServerStandIn process per collection
 * serves a database on the port named in the shipped CtiService.xml. Each CtiScreen opens
 * frmCtiMain in its own temporary folder with its own copy of the settings, and UdpPeer listens
 * for the UDP messages the form sends. CtiScreen reads the form's private fields by reflection and
 * waits by pumping the message loop on the test thread, because the PBX control raises its events
 * through BeginInvoke and they run only while messages are processed.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace com.welvivex.CtiService.Tests
{
    /// <summary>
    /// Tests in one xUnit collection share this fixture and run one after another, which matters
    /// because CtiScreen changes the process-wide current directory.
    /// </summary>
    [CollectionDefinition("cti")]
    public class CtiCollection : ICollectionFixture<SqlServerStandIn>
    {
    }

    /// <summary>
    /// 出荷する CtiService.xml の DBSERVER のポートで SQL Server のスタンドインを起動し、テスト用の電話帳を入れます。
    /// </summary>
    public class SqlServerStandIn : IDisposable
    {
        private readonly Process _process;

        public SqlServerStandIn()
        {
            // The parameterless IniFile below is made after moving to the shipped file's folder,
            // the same arrangement CtiScreen uses for its copy.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(CtiScreen.Shipped));
            IniFile iniFile = new IniFile();
            // DBSERVER is split at the comma and the second part is parsed as the port, so
            // "localhost,14330" gives 14330; a value without a comma throws
            // IndexOutOfRangeException.
            int port = int.Parse(iniFile.DBSERVER.Split(',')[1]);
            // The server DLL path comes from an AssemblyMetadata attribute with key
            // SqlServerStandIn on the test assembly; First throws if that attribute is missing.
            string dll = typeof(SqlServerStandIn).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "SqlServerStandIn").Value;
            // A new database file named with a GUID for each run, so runs do not share tables.
            string db = Path.Combine(Path.GetTempPath(), "ctitest-" + Guid.NewGuid().ToString("N") + ".db");
            _process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" " + port + " \"" + db + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first line of output, taken as the sign that it
            // is listening before the connection below is opened.
            _process.StandardOutput.ReadLine();

            DBAccessor dbAccessor = new DBAccessor(iniFile.DBSERVER, iniFile.DBUSERID, iniFile.DBPASSWORD, iniFile.DBDATABASENAME);
            dbAccessor.open();
            // Three customers for the search tests, inserted through the app's own DBAccessor.
            dbAccessor.fill(@"CREATE TABLE TELLIST (CUSTOMER_NO TEXT, CUSTOMER_NAME TEXT, TELNO TEXT);
                INSERT INTO TELLIST VALUES ('C001', '株式会社　サンプル商事', '0312345678'), ('C002', '有限会社　テスト工業', '0667890123'), ('C003', 'サンプル物産株式会社', '0455551234');");
            dbAccessor.close();
        }

        public void Dispose()
        {
            // Runs once, after the last test of the collection.
            _process.Kill();
        }
    }

    /// <summary>
    /// Program と同じく frmCtiMain を開き、そのコントロールとスタンドインを読み書きします。
    /// </summary>
    public sealed class CtiScreen : IDisposable
    {
        /// <summary>
        /// 本体のプロジェクトから出力フォルダーへコピーされた、出荷する CtiService.xml です。
        /// </summary>
        public static readonly string Shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CtiService.xml");

        public readonly frmCtiMain Form;
        public readonly string Folder;

        /// <param name="edit">作業フォルダーにコピーする CtiService.xml の書き換え(なしは出荷のまま)</param>
        public CtiScreen(Func<string, string> edit = null)
        {
            // A fresh folder per screen keeps one test's settings copy and CtiService.log away
            // from the next.
            Folder = Path.Combine(Path.GetTempPath(), "ctitest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            string xml = File.ReadAllText(Shipped);
            File.WriteAllText(Path.Combine(Folder, "CtiService.xml"), edit == null ? xml : edit(xml));
            // The form is created after this move, so it reads the edited copy instead of the
            // shipped file.
            Directory.SetCurrentDirectory(Folder);
            // Windows のデバッガーの下と同じく、UI スレッド以外からのコントロールの操作を例外にします。
            Control.CheckForIllegalCrossThreadCalls = true;
            Form = new frmCtiMain();
            Form.Show();
            // Start-up counts as finished once the extension label is filled; MainFormTests
            // expects it to read 114.
            Pump(() => Get<Label>("lblNaisenBangou").Text != string.Empty);
        }

        public T Get<T>(string name)
        {
            return Field<T>(Form, name);
        }

        public static T Field<T>(Form form, string name)
        {
            // A wrong name makes GetField return null, so GetValue then throws
            // NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public Button Button(string name)
        {
            return Get<Button>(name);
        }

        public AxIP3DMCTLLib.AxAspL Pbx
        {
            // The PBX control on the form, found through its designer field axAspL1.
            get { return Get<AxIP3DMCTLLib.AxAspL>("axAspL1"); }
        }

        public string Log
        {
            get
            {
                string path = Path.Combine(Folder, "CtiService.log");
                // Empty when the form has written no log, as when OUTPUTLOG is false.
                return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
            }
        }

        /// <summary>
        /// PBX の向こう側のコマンドを送り、そのイベントが届くまでメッセージを回します。
        /// </summary>
        public void FromPbx(string command, Func<bool> until)
        {
            // Command runs on the test thread and only queues the event with BeginInvoke, so the
            // form sees it only while Pump processes messages.
            Pbx.Command(command);
            // The command text is the assertion message, so a timeout names the step.
            Assert.True(Pump(until), command);
        }

        public void Click(string button, Func<bool> until)
        {
            // PerformClick does nothing on a disabled or hidden button, in which case the wait
            // below times out.
            Button(button).PerformClick();
            Assert.True(Pump(until), button);
        }

        /// <summary>
        /// 外線 trunk に着信させ、そのボタンで受けます。
        /// </summary>
        public Button Answer(int trunk, string callerID)
        {
            // Answer(2, "0312345678") sends "Offering 2 0312345678", waits for btnAck02 to become
            // enabled, clicks it and waits for btnDisconnection. The name is built from the number
            // as given, so trunk 10 would look for btnAck010.
            Button button = Button("btnAck0" + trunk);
            FromPbx("Offering " + trunk + " " + callerID, () => button.Enabled);
            Click("btnAck0" + trunk, () => Button("btnDisconnection").Enabled);
            return button;
        }

        /// <summary>
        /// このあと開くモーダルのダイアログを、開いたところで action に渡します。
        /// </summary>
        public void OnDialog(Action<Form> action)
        {
            // A WinForms timer ticks through the message loop that ShowDialog keeps running, so it
            // fires while the modal dialog is open even though the test thread is inside the click
            // that opened it.
            System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 100 };
            driver.Tick += (sender, e) =>
            {
                // The first open form other than the main one is taken as the dialog; the timer
                // stops before action runs, so a slow action is not entered again by the next
                // tick.
                foreach (Form form in Application.OpenForms)
                {
                    if (form == Form) continue;
                    driver.Stop();
                    action(form);
                    return;
                }
            };
            driver.Start();
        }

        public static bool Pump(Func<bool> until, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked before any pumping, so one that already holds returns true
            // at once.
            while (!until())
            {
                // Returns false after about the given time, 5000 ms by default; FromPbx and Click
                // assert on that result.
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                // DoEvents runs the queued BeginInvoke calls and timer ticks here, on the thread
                // that created the form.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static Color Colour(Button button)
        {
            // A button's state is read from the top-left pixel of its image; a button with no
            // image throws NullReferenceException.
            return ((Bitmap)button.Image).GetPixel(0, 0);
        }

        public static bool Is(Button button, Color colour)
        {
            // Compared as ARGB because Color equality also compares names, and GetPixel returns an
            // unnamed colour.
            return Colour(button).ToArgb() == colour.ToArgb();
        }

        public void Dispose()
        {
            // CloseFreesTheReceivePortAndClosesTheLine checks what closing does: the receive port
            // is freed and the line's error code is non-zero.
            Form.Close();
            Form.Dispose();
        }
    }

    /// <summary>
    /// CTISENDHOST:CTISENDPORT で待つ、CTI の相手側プログラムの代わりです。
    /// </summary>
    public sealed class UdpPeer : IDisposable
    {
        private readonly UdpClient _client;

        public UdpPeer(int port)
        {
            // Bound to the loopback address only, on the given port.
            _client = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            // Receive throws SocketException after 5 seconds without a datagram, failing the test
            // instead of hanging it.
            _client.Client.ReceiveTimeout = 5000;
        }

        public string Receive()
        {
            IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
            // Each call returns one datagram, decoded as UTF-8.
            return Encoding.UTF8.GetString(_client.Receive(ref remote));
        }

        public void Dispose()
        {
            _client.Close();
        }
    }
}
