/*
 * Tests of frmCtiMain through CtiScreen: start-up state, the test send over UDP, logging switched
 * by OUTPUTLOG, and closing. Each test builds its own screen in a fresh folder and disposes it at
 * the end. The class joins the "cti" collection so that the shared database process is running.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace com.welvivex.CtiService.Tests
{
    /// <summary>
    /// 起動・テスト送信・ログ・終了 (JOBS.md 1, 9, 11, 12)
    /// </summary>
    [Collection("cti")]
    public class MainFormTests
    {
        [Fact]
        public void StartOpensTheLineAndShowsTheExtension()
        {
            using (CtiScreen screen = new CtiScreen())
            {
                Assert.Equal("CTIメイン(UX)", screen.Form.Text);
                Assert.Equal("114", screen.Get<Label>("lblNaisenBangou").Text);
                Assert.True(screen.Get<TextBox>("txtCallToNumber").Enabled);
                Assert.True(screen.Button("btnCall").Enabled);
                // MtOpen sets PpErrCode to 0, so 0 shows that the line was opened.
                Assert.Equal(0, screen.Pbx.PpErrCode);
            }
        }

        [Fact]
        public void TestSendSendsTelConnectWithTheTestNumber()
        {
            using (CtiScreen screen = new CtiScreen())
            using (UdpPeer peer = new UdpPeer(new IniFile().CTISENDPORT))
            {
                screen.Get<TextBox>("txtDummyId").Text = "5678";
                screen.Button("btnAckDummy").PerformClick();
                // One datagram must reach the peer on CTISENDPORT within its 5-second timeout.
                Assert.Equal("TELCONNECT:5678", peer.Receive());
                Assert.Equal("TELCONNECT:5678", screen.Get<Label>("lblResult").Text);
            }
        }

        [Fact]
        public void ButtonPressesAreLoggedOnlyWhenOutputLogIsTrue()
        {
            foreach (bool outputLog in new bool[] { true, false })
            {
                // bool.ToString gives "True" or "False", so the edit writes "<OUTPUTLOG>False<"
                // and relies on the shipped file holding lower-case true.
                using (CtiScreen screen = new CtiScreen(xml => xml.Replace("<OUTPUTLOG>true<", "<OUTPUTLOG>" + outputLog + "<")))
                {
                    screen.Get<TextBox>("txtCallToNumber").Text = "312345678";
                    // MtDial hands out call indexes starting at 1 on a fresh form, so a positive
                    // value shows the dial went through.
                    screen.Click("btnCall", () => screen.Get<int>("_callToCallIndex") > 0);
                    if (outputLog)
                        Assert.Matches("^.+\tbtnCall_Click\t\r?\n", screen.Log);
                    else
                        Assert.False(File.Exists(Path.Combine(screen.Folder, "CtiService.log")));
                }
            }
        }

        [Fact]
        public void CloseFreesTheReceivePortAndClosesTheLine()
        {
            AxIP3DMCTLLib.AxAspL pbx;
            using (CtiScreen screen = new CtiScreen())
            {
                pbx = screen.Pbx;
                // While the form is open, its receive port appears in the kernel's UDP table.
                Assert.True(isBound(new IniFile().CTIRECEIVEPORT));
            }
            Assert.False(isBound(new IniFile().CTIRECEIVEPORT));
            // MtClose sets PpErrCode to -1, so a non-zero value after dispose shows the line was
            // closed.
            Assert.NotEqual(0, pbx.PpErrCode);
        }

        // Mono は UDP のソケットにも SO_REUSEADDR を付けるので、もう一度 bind できても空いたとは言えません。カーネルの表を見ます。
        private static bool isBound(int port)
        {
            // /proc/net/udp writes local addresses as hex IP:port with four upper-case hex digits
            // for the port, so port 50000 becomes ":C350". Skip(1) drops the header, and field 1
            // is the local address. This works only where that file exists, as on Linux.
            string local = ":" + port.ToString("X4");
            return File.ReadAllLines("/proc/net/udp").Skip(1).Any(line => line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1].EndsWith(local));
        }
    }
}
