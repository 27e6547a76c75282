/*
 * Drives the CTI main form through call handling by sending PBX event text: offers, answering, the
 * inner line, hold, hang-up, dialling out and unusual states. Trunk buttons are found as btnAck0
 * followed by the trunk number, and their colour is checked as the state: red for ringing, green
 * for connected, blue for dialling or an unknown state, and black once freed. Call indexes are
 * read from the form's private fields and fed back into Disconnected, Unknown and SpecialInfo
 * events. Those events must therefore come after the offer or dial they refer to.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace com.welvivex.CtiService.Tests
{
    /// <summary>
    /// PBX のスタンドイン越しの電話の操作 (JOBS.md 2-7, 13)
    /// </summary>
    [Collection("cti")]
    public class PhoneTests
    {
        [Fact]
        public void OfferedOutsideCallRingsOnItsTrunk()
        {
            using (CtiScreen screen = new CtiScreen())
            {
                Button trunk2 = screen.Button("btnAck02");
                // Only the trunk named in the offer lights, and trunk 1 must stay disabled.
                screen.FromPbx("Offering 2 0399998888", () => CtiScreen.Is(trunk2, Color.Red));
                Assert.True(trunk2.Enabled);
                Assert.False(screen.Button("btnAck01").Enabled);
                Assert.Equal("0399998888", screen.Get<Label>("lblCallerID").Text);
            }
        }

        [Fact]
        public void AnsweringAnOutsideCallConnectsItAndSendsTelConnect()
        {
            // The peer listens on the form's send port so it can capture the message the form
            // sends when a call connects.
            using (CtiScreen screen = new CtiScreen())
            using (UdpPeer peer = new UdpPeer(new IniFile().CTISENDPORT))
            {
                Button trunk2 = screen.Answer(2, "0399998888");
                Assert.True(CtiScreen.Is(trunk2, Color.Green));
                Assert.True(screen.Button("btnHoldAck").Enabled);
                // The connect message carries the caller's number after the colon.
                Assert.Equal("TELCONNECT:0399998888", peer.Receive());
            }
        }

        [Fact]
        public void InnerLineAnswersTheExtensionCallThatRang()
        {
            using (CtiScreen screen = new CtiScreen())
            {
                Button innerLine = screen.Button("btnAckInnerLine");
                // An outside call rings on trunk 1 first. Answering the inner line must then take
                // the extension call and leave trunk 1 red.
                screen.FromPbx("Offering 1 0311112222", () => screen.Button("btnAck01").Enabled);
                // An offer on trunk 0 with a short number is the extension call that lights the
                // inner line button.
                screen.FromPbx("Offering 0 201", () => CtiScreen.Is(innerLine, Color.Red) && innerLine.Enabled);
                screen.Click("btnAckInnerLine", () => CtiScreen.Is(innerLine, Color.Green));
                Assert.True(CtiScreen.Is(screen.Button("btnAck01"), Color.Red));
                Assert.True(screen.Button("btnHoldAck").Enabled);
                Assert.True(screen.Button("btnDisconnection").Enabled);
            }
        }

        [Fact]
        public void HoldThenResume()
        {
            using (CtiScreen screen = new CtiScreen())
            {
                Button hold = screen.Button("btnHoldAck");
                screen.Answer(3, "0399998888");
                // The hold label switches between these two texts. The full-width space in the
                // first text is part of the expected value.
                Assert.Equal("保　留", hold.Text);
                screen.Click("btnHoldAck", () => hold.Text == "保留解除");
                screen.Click("btnHoldAck", () => hold.Text == "保　留");
            }
        }

        [Fact]
        public void HangingUpByButtonOrByTheCallerFreesTheTrunk()
        {
            using (CtiScreen screen = new CtiScreen())
            {
                // Trunk 1 is hung up from the form's button and trunk 3 by the PBX, so both paths
                // must end in the same freed state.
                foreach (int trunk in new int[] { 1, 3 })
                {
                    Button button = screen.Answer(trunk, "0399998888");
                    // The Disconnected event takes that trunk's call index from a zero-based
                    // array, so trunk 3 is at position 2.
                    if (trunk == 1)
                        screen.Click("btnDisconnection", () => !button.Enabled);
                    else
                        screen.FromPbx("Disconnected " + screen.Get<int[]>("_incomingCallIndex")[trunk - 1], () => !button.Enabled);
                    Assert.True(CtiScreen.Is(button, Color.Black));
                    Assert.False(screen.Button("btnHoldAck").Enabled);
                    Assert.False(screen.Button("btnDisconnection").Enabled);
                }
            }
        }

        [Fact]
        public void DialOutShowsBlueThenGreenWhenAnswered()
        {
            using (CtiScreen screen = new CtiScreen())
            {
                Button call = screen.Button("btnCall");
                // The number is typed without its leading 0, and the PBX receives it with the 0
                // added.
                screen.Get<TextBox>("txtCallToNumber").Text = "312345678";
                screen.Click("btnCall", () => CtiScreen.Is(call, Color.Blue));
                int callIndex = screen.Get<int>("_callToCallIndex");
                Assert.Equal("0312345678", screen.Pbx.get_PpCallerID(callIndex));
                // The trunk the PBX picked for the call decides which button must turn green
                // together with the call button.
                Button trunk = screen.Button("btnAck0" + screen.Pbx.get_PpTrunk(callIndex));
                Assert.True(CtiScreen.Pump(() => CtiScreen.Is(call, Color.Green)));
                Assert.True(CtiScreen.Is(trunk, Color.Green));
                Assert.True(screen.Button("btnHoldAck").Enabled);
                Assert.True(screen.Button("btnDisconnection").Enabled);
            }
        }

        [Fact]
        public void DialOutOnATrunkBeyondTheButtonsConnectsAndHangsUp()
        {
            using (CtiScreen screen = new CtiScreen())
            {
                // Offers occupy trunks 1 to 5, so the outgoing call must take trunk 6, which has
                // no button.
                for (int trunk = 1; trunk <= 5; trunk++)
                {
                    Button button = screen.Button("btnAck0" + trunk);
                    screen.FromPbx("Offering " + trunk + " 0399998888", () => button.Enabled);
                }
                Button call = screen.Button("btnCall");
                Button disconnection = screen.Button("btnDisconnection");
                screen.Get<TextBox>("txtCallToNumber").Text = "312345678";
                screen.Click("btnCall", () => CtiScreen.Is(call, Color.Blue));
                Assert.Equal(6, screen.Pbx.get_PpTrunk(screen.Get<int>("_callToCallIndex")));
                // With no trunk button, the connection shows only on the call button and the
                // disconnect button.
                Assert.True(CtiScreen.Pump(() => CtiScreen.Is(call, Color.Green) && disconnection.Enabled));
                screen.Click("btnDisconnection", () => !disconnection.Enabled);
                // Hanging up resets the call index to -1, the same value seen when nothing was
                // dialled.
                Assert.Equal(-1, screen.Get<int>("_callToCallIndex"));
            }
        }

        [Fact]
        public void DialOutWithoutANumberOnlyWarns()
        {
            using (CtiScreen screen = new CtiScreen())
            {
                string shown = null;
                // An empty number raises a message box titled CTI Service. The handler records the
                // title and closes the box so the click can return.
                screen.OnDialog(form =>
                {
                    shown = form.Text;
                    form.Close();
                });
                screen.Get<TextBox>("txtCallToNumber").Text = string.Empty;
                // There is no state change to wait on, so the button is clicked directly.
                screen.Button("btnCall").PerformClick();
                Assert.Equal("CTI Service", shown);
                Assert.Equal(-1, screen.Get<int>("_callToCallIndex"));
            }
        }

        [Fact]
        public void UnknownStateShowsAnOfferedTrunkBlueAndSpecialInfoIsLogged()
        {
            using (CtiScreen screen = new CtiScreen())
            {
                Button trunk4 = screen.Button("btnAck04");
                screen.FromPbx("Offering 4 0399998888", () => trunk4.Enabled);
                // Trunk 4's call index is at position 3 of the zero-based array.
                int callIndex = screen.Get<int[]>("_incomingCallIndex")[3];
                screen.FromPbx("Unknown " + callIndex, () => CtiScreen.Is(trunk4, Color.Blue));
                // SpecialInfo changes nothing on screen, so the wait is for its tab-separated log
                // entry.
                screen.FromPbx("SpecialInfo " + callIndex, () => screen.Log.Contains("\tEvLcsSpecialInfo\t"));
            }
        }
    }
}
