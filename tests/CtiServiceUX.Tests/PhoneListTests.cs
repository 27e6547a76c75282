/*
 * Checks how the CTI main form uses the phone list: caller names on offered calls, the CALL:
 * request that arrives over UDP, a failing list query, and the F8 customer search dialog. Each
 * test opens a CtiScreen and drives it with PBX event text, UDP datagrams or simulated clicks. It
 * then waits for a condition before checking form fields, which it reads by their names. Classes
 * in the "cti" collection are not run in parallel by xUnit.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace com.welvivex.CtiService.Tests
{
    /// <summary>
    /// SQL Server のスタンドインの電話帳を引く操作 (JOBS.md 2, 8, 10)
    /// </summary>
    [Collection("cti")]
    public class PhoneListTests
    {
        [Fact]
        public void OfferedCallShowsTheCustomerNameOrNothing()
        {
            using (CtiScreen screen = new CtiScreen())
            {
                Label callerName = screen.Get<Label>("lblCallerName");
                // The first offer is a number in the list, so the name label must fill in before
                // the second offer is sent.
                screen.FromPbx("Offering 1 0312345678", () => callerName.Text == "株式会社　サンプル商事");
                // The second number is not in the list. Waiting on the caller ID label makes sure
                // the second offer was handled, so an empty name shows the old name was cleared
                // and not just left unchanged.
                screen.FromPbx("Offering 2 0399998888", () => screen.Get<Label>("lblCallerID").Text == "0399998888");
                Assert.Equal(string.Empty, callerName.Text);
            }
        }

        [Fact]
        public void CallRequestDialsOnlyACustomerInThePhoneList()
        {
            using (CtiScreen screen = new CtiScreen())
            using (UdpClient requester = new UdpClient())
            {
                // Requests go to the loopback address on the receive port read from the same
                // settings file the form uses.
                IPEndPoint cti = new IPEndPoint(IPAddress.Loopback, new IniFile().CTIRECEIVEPORT);
                foreach (string number in new string[] { "0399998888", "0667890123" })
                {
                    byte[] request = Encoding.UTF8.GetBytes("CALL:" + number);
                    requester.Send(request, request.Length, cti);
                    // lblResult echoes the raw request text, which confirms the datagram arrived
                    // before the dial check starts.
                    Assert.True(CtiScreen.Pump(() => screen.Get<Label>("lblResult").Text == "CALL:" + number));
                    // Only the second number is in the list. For it a positive call index must
                    // appear within the longer wait. For the unlisted number the shorter wait must
                    // end with no positive index.
                    bool inList = number == "0667890123";
                    Assert.Equal(inList, CtiScreen.Pump(() => screen.Get<int>("_callToCallIndex") > 0, inList ? 5000 : 1000));
                    // The number box shows the requested number whether or not it was listed.
                    Assert.Equal(number, screen.Get<TextBox>("txtCallToNumber").Text);
                }
                Assert.Equal("有限会社　テスト工業", screen.Get<Label>("lblCallToName").Text);
                // The number reaches the PBX with a 0 added in front, so 0667890123 is dialled as
                // 00667890123.
                Assert.Equal("00667890123", screen.Pbx.get_PpCallerID(screen.Get<int>("_callToCallIndex")));
            }
        }

        [Fact]
        public void PhoneListErrorLeavesTheNameBlankAndIsLogged()
        {
            // The hook rewrites the settings XML so that the phone list query names a missing
            // table and the lookup fails.
            using (CtiScreen screen = new CtiScreen(xml => xml.Replace("FROM TELLIST", "FROM NO_SUCH_TABLE")))
            {
                // The wait is on the trunk button and not on the name, because a failed lookup
                // leaves the name empty and gives nothing else to wait for.
                screen.FromPbx("Offering 1 0312345678", () => screen.Button("btnAck01").Enabled);
                Assert.Equal(string.Empty, screen.Get<Label>("lblCallerName").Text);
                // The log line is tab separated, with the method name followed by the exception
                // type.
                Assert.Contains("\treadTelList\tSystem.Data.SqlClient.SqlException", screen.Log);
                Assert.Contains("no such table: NO_SUCH_TABLE", screen.Log);
            }
        }

        [Fact]
        public void CustomerSearchFillsTheCallToNameAndNumber()
        {
            using (CtiScreen screen = new CtiScreen())
            {
                // The search runs twice on one screen, cancelling first and choosing second. The
                // cancel pass therefore also shows that the fields stay empty before any choice is
                // made.
                foreach (bool choose in new bool[] { false, true })
                {
                    int rows = -1;
                    frmTelList dialog = null;
                    // The handler runs when the form opens its dialog. It searches on a partial
                    // name, picks the last result row, then closes the dialog with the chosen
                    // button.
                    screen.OnDialog(form =>
                    {
                        dialog = (frmTelList)form;
                        CtiScreen.Field<TextBox>(dialog, "txtCustomerName").Text = "サンプル";
                        CtiScreen.Field<Button>(dialog, "btnSearch").PerformClick();
                        DataGridView list = CtiScreen.Field<DataGridView>(dialog, "dgvTelList");
                        rows = list.Rows.Count;
                        // Picking the last row means a choice fills the fields from the second of
                        // the two hits.
                        list.CurrentCell = list.Rows[rows - 1].Cells[0];
                        CtiScreen.Field<Button>(dialog, choose ? "btnChoice" : "btnCancel").PerformClick();
                    });
                    // The form's private key handler is called directly with F8 to open the search
                    // dialog. The checks below expect the dialog to be finished by the time Invoke
                    // returns.
                    typeof(frmCtiMain).GetMethod("frmCtiMain_KeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(screen.Form, new object[] { screen.Form, new KeyEventArgs(Keys.F8) });
                    Assert.Equal(2, rows);
                    // ChoiceResult reports which of the two buttons closed the dialog.
                    Assert.Equal(choose ? DialogResult.OK : DialogResult.Cancel, dialog.ChoiceResult);
                    Assert.Equal(choose ? "サンプル物産株式会社" : string.Empty, screen.Get<Label>("lblCallToName").Text);
                    Assert.Equal(choose ? "0455551234" : string.Empty, screen.Get<TextBox>("txtCallToNumber").Text);
                }
            }
        }
    }
}
