/*
 * Runs a desktop phone console on top of an ActiveX line control. It shows each trunk's state as
 * an image on five answer buttons and an internal-line button, answers, holds, drops and dials
 * calls, and looks up customer names by number in a database. Line events from the control update
 * shared fields that map trunks to call indexes, and answered external calls are announced as
 * UTF-8 "TELCONNECT:<caller>" datagrams. A background worker polls the same UDP socket for
 * "CALL:<number>" datagrams and, on the UI thread, dials numbers that are found in the database.
 * Load must run first, because it builds the arrays and images that every handler indexes;
 * FormClosed stops the loop and closes both the socket and the control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Data.SqlClient;
using System.Drawing;

namespace com.welvivex.CtiService
{
    public partial class frmCtiMain : Form
    {
        /// <summary>
        /// Settings read once in Load. They supply the DB credentials, the UDP ports and send host,
        /// the base customer query and the log switch, and every writeLog call reads them.
        /// </summary>
        IniFile _iniFile;
        /// <summary>
        /// Shared by caller-ID lookups, the UDP "CALL" handler and the F8 search dialog.
        /// readTelList opens and closes it around each query.
        /// </summary>
        private DBAccessor _dbAccessor = null;

        #region DMCTLイベント番号列挙型
        /// <summary>
        /// Produced only by keyInfo2EventType. The handlers act on INTERNAL and EXTENAL and treat
        /// the other values as neither.
        /// </summary>
        private enum ENUM_KEYEVENT_TYPE
        {
            INTERNAL
            ,EXTENAL
            ,CALL
            ,ANSWER
            ,UNKNOWN
        }
        #endregion
        #region この端末の電話状態列挙型
        /// <summary>
        /// Each value is used as an index into _imageListTelephoneState, so the order must match
        /// the five slots filled in createTelephoneImageList, NONE at 0 through DIALING at 4.
        /// </summary>
        private enum ENUM_TELEPHONE_STATE
        {
            NONE
            , NORMAL
            , INCOMING
            , ACK
            , DIALING
        }
        #endregion

        #region 二重起動防止
        private bool _runningEvent = false;
        /// <summary>
        /// Returns true when another guarded handler is already running. Otherwise it claims the
        /// flag, and the caller must release it with quitEvent in a finally block. Only Load and
        /// FormClosed use this guard.
        /// </summary>
        private bool isRunningEvent()
        {
            if (_runningEvent) return true;
            _runningEvent = true;
            return false;
        }
        private void quitEvent()
        {
            _runningEvent = false;
        }
        #endregion

        #region 電話状態用の画像リスト
        /// <summary>
        /// Must be filled before clear() runs, because clear and every state change index into it.
        /// </summary>
        private Image[] _imageListTelephoneState;
        #endregion

        #region コントロール用コントロール配列
        /// <summary>
        /// Trunk n maps to element n-1. Per-trunk arrays are sized from this one, and trunk numbers
        /// outside 1..5 are ignored wherever it is indexed.
        /// </summary>
        private Button[] _btnPhone;
        #endregion

        #region 内線着信識別用配列
        /// <summary>
        /// Holds the call index from the latest external offering on each slot. btnAck_Click
        /// answers it, and Disconnected and Unknown compare against it, so events for other calls
        /// on that trunk leave the slot alone. Each entry stays 0 until an offering arrives.
        /// </summary>
        private int[] _incomingCallIndex;
        #endregion

        #region 内線着信接続済みトランク番号
        /// <summary>
        /// Trunk of the last connected external call. When that trunk's recorded call disconnects,
        /// the hold and drop buttons are disabled.
        /// </summary>
        private int _incomingConnectedTrunk = 0;
        #endregion

        #region 内線着信接続済みフラグ
        private bool _internalConnected = false;
        #endregion

        #region 内線着信コールインデックスの保持用
        /// <summary>
        /// Set by the last internal offering and answered by btnAckInnerLine_Click.
        /// </summary>
        private int _incomingInternalCallIndex = 0;
        #endregion

        #region 保留状態フラグ
        /// <summary>
        /// Follows the events, not the button. OnHold sets it and Connected clears it, and
        /// btnHoldAck_Click chooses MtUnhold or MtHold from it.
        /// </summary>
        private bool _hold = false;
        #endregion

        #region 架電状態の保持用
        /// <summary>
        /// Call index written by MtDial, with -1 meaning no outgoing call. Connected and
        /// Disconnected compare it to tell the dialled call from incoming ones.
        /// </summary>
        private int _callToCallIndex = -1;
        #endregion

        #region 送受信クライアントクラス
        /// <summary>
        /// One socket bound to CTIRECEIVEPORT serves both the receive loop and every send, so
        /// outgoing datagrams leave from the receive port.
        /// </summary>
        UdpClient udpClient;
        #endregion

        #region 送受信ループ終了フラグ
        /// <summary>
        /// Set by FormClosed and read by the worker loop, which notices it within one 100 ms poll.
        /// </summary>
        bool _exitReceiveLoop = false;
        #endregion


        #region 保　存

        public frmCtiMain()
        {
            InitializeComponent();
        }

        private void frmCtiMain_Load(object sender, EventArgs e)
        {
            if (isRunningEvent())
            {
                writeLog("frmCtiMain_FormClosed", "already running");
                return;
            }
            try
            {
                // Buttons are listed in trunk order, and the call-index array is sized to match.
                _btnPhone = new Button[] { btnAck01, btnAck02, btnAck03, btnAck04, btnAck05 };
                _incomingCallIndex = new int[_btnPhone.Length];
                _hold = false;
                // Must precede clear(), which reads the image list.
                createTelephoneImageList();
                clear();
                // All call controls stay disabled unless the control opens successfully.
                setDownSystemState();

                _iniFile = new IniFile();
                _dbAccessor = new DBAccessor(_iniFile.DBSERVER, _iniFile.DBUSERID, _iniFile.DBPASSWORD, _iniFile.DBDATABASENAME);
                // On a nonzero PpErrCode the method returns early. Controls stay disabled, and
                // neither the socket nor the receive loop is started.
                axAspL1.MtOpen();
                if (axAspL1.PpErrCode != 0)
                {
                    showMessage("この端末ではCTI機能が利用できません。");
                    return;
                }

                setIncomingNo();
                setUpSystemState();

                // The socket and worker start only after a successful open. Exceptions in any step
                // are shown in a message box.
                udpClient = new UdpClient(_iniFile.CTIRECEIVEPORT);
                udpClient.DontFragment = true;
                //ブロードキャストを有効にする
                udpClient.EnableBroadcast = true;

                bgwUdpRecieve.RunWorkerAsync();
                _exitReceiveLoop = false;

            }
            catch (Exception ex)
            {
                showMessage(ex.ToString());
            }
            finally
            {
                // Releases the guard on every path, including the early return.
                quitEvent();
            }

        }

        private DialogResult showMessage(String message)
        {
            return showMessage(message, MessageBoxButtons.OK);
        }

        private DialogResult showMessage(String message, MessageBoxButtons buttons)
        {
            return MessageBox.Show(message, "CTI Service", buttons);
        }

        /// <summary>
        /// Setting the exit flag lets the worker loop end. Then the socket and the control are
        /// closed. If another guarded handler holds the flag, none of this runs.
        /// </summary>
        private void frmCtiMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (isRunningEvent()) return;
            try
            {
                _exitReceiveLoop = true;
                
                if (udpClient != null)
                    udpClient.Close();
                
                axAspL1.MtClose();
            }
            catch (Exception ex)
            {
                showMessage(ex.ToString());
            }
            finally
            {
                quitEvent();
            }
        }


        /// <summary>
        /// Slot order follows ENUM_TELEPHONE_STATE: gray, black, red, green and blue for NONE,
        /// NORMAL, INCOMING, ACK and DIALING.
        /// </summary>
        private void createTelephoneImageList()
        {
            _imageListTelephoneState = new Image[5];
            _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.NONE] = Properties.Resources.telephone_gray;
            _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.NORMAL] = Properties.Resources.telephone_black;
            _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.INCOMING] =  Properties.Resources.telephone_red;
            _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.ACK] =  Properties.Resources.telephone_green;
            _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.DIALING] =  Properties.Resources.telephone_blue;
        }

        /// <summary>
        /// Blanks the extension, caller and call-to fields and shows the NONE image on every phone
        /// button.
        /// </summary>
        private void clear()
        {
            lblNaisenBangou.Text = string.Empty;
            lblCallerID.Text = string.Empty;
            lblCallerName.Text = string.Empty;
            btnAck01.Image = _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.NONE];
            btnAck02.Image = _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.NONE];
            btnAck03.Image = _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.NONE];
            btnAck04.Image = _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.NONE];
            btnAck05.Image = _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.NONE];
            btnAckInnerLine.Image = _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.NONE];

            lblCallToName.Text = string.Empty;
            txtCallToNumber.Text = string.Empty;
            btnCall.Image = _imageListTelephoneState[(int)ENUM_TELEPHONE_STATE.NONE];
            
        }

        private void setDownSystemState()
        {
            btnAck01.Enabled = false;
            btnAck02.Enabled = false;
            btnAck03.Enabled = false;
            btnAck04.Enabled = false;
            btnAck05.Enabled = false;
            btnAckInnerLine.Enabled = false;

            btnHoldAck.Enabled = false;
            btnDisconnection.Enabled = false;

            txtCallToNumber.Enabled = false;
            btnCall.Enabled = false;

        }
        #endregion
        
        #region DMCTLイベント処理群
        /// <summary>
        /// Marks a connected call, telling the outgoing dialled call apart from incoming ones.
        /// </summary>
        private void axAspLine_EvLcsConnected(object sender, AxIP3DMCTLLib._DAspLEvents_EvLcsConnectedEvent e)
        {
            writeLog("EvLcsConnected", string.Format("EvLcsConnectedEvent(CallIndex : {0} , CallNo : {1}  , KeyInfo : {2}) , Other(CallerID : {3})", e.callIndex, e.callNo, e.keyInfo, axAspL1.get_PpCallerID(e.callIndex)));
            // EXTENAL covers keyInfo values 1 to 32, per keyInfo2EventType.
            if (keyInfo2EventType(e.keyInfo).Equals(ENUM_KEYEVENT_TYPE.EXTENAL))
            {

                //受電
                setIncomingTelephoneState(axAspL1.get_PpTrunk(e.callIndex), ENUM_TELEPHONE_STATE.ACK);
                // Remembered so that Disconnected on this trunk disables hold and drop.
                _incomingConnectedTrunk = axAspL1.get_PpTrunk(e.callIndex);
                _internalConnected = false;

                // This is the call placed by call(). Its slot is enabled and the call button turns
                // green, and the caller lookup and notification are skipped.
                if(_callToCallIndex == e.callIndex)
                {
                    int trunk = axAspL1.get_PpTrunk(e.callIndex);
                    if (trunk > 0 && trunk <= _btnPhone.Length) _btnPhone[trunk - 1].Enabled = true;
                    setIncomingTelephoneState(trunk, ENUM_TELEPHONE_STATE.ACK);
                    btnCall.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.ACK)];
                }
                else
                {
                    // For an incoming external call, the caller is looked up and the number just
                    // written to lblCallerID is sent as TELCONNECT.
                    setCallerID(axAspL1.get_PpCallerID(e.callIndex));

                    SendTelConnectedMessage(lblCallerID.Text);
                }
            }
            else if(keyInfo2EventType(e.keyInfo).Equals(ENUM_KEYEVENT_TYPE.INTERNAL))
            {
                btnAckInnerLine.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.ACK)];
                _internalConnected = false;
            }
            // Runs for every connected event of any key type: hold and drop become available and
            // the hold state resets.
            btnHoldAck.Enabled = true;
            btnHoldAck.Text = "保　留";
            _hold = false;
            btnDisconnection.Enabled = true;
        }

        /// <summary>
        /// Shows the number, clears the name, then fills in the name from the first row found for
        /// that number. An empty number, a DB failure (null) and no rows all leave the name blank.
        /// </summary>
        private void setCallerID(string callerID)
        {
            lblCallerID.Text = callerID;
            lblCallerName.Text = string.Empty;
            if (callerID.Equals(string.Empty)) return;
            // With an empty customer name, only the number condition applies.
            CtiServiceDataSet.TelListDataTable _retDt = readTelList(string.Empty, callerID);
            if (_retDt == null) return;
            if (_retDt.Count < 1) return;
            lblCallerName.Text = _retDt[0].CUSTOMER_NAME;
        }

        private void setIncomingNo()
        {
            string _tmp = axAspL1.MtLineName(0);
            if (_tmp.StartsWith("EXTENSION"))
                _tmp = _tmp.Replace("EXTENSION ", string.Empty).Replace(" Keyset", string.Empty);
            lblNaisenBangou.Text = _tmp;
        }

        /// <summary>
        /// Enables only dialing. Answer, hold and drop stay disabled until events enable them, and
        /// every phone image shows NORMAL.
        /// </summary>
        private void setUpSystemState()
        {
            btnAck01.Enabled = false;
            btnAck02.Enabled = false;
            btnAck03.Enabled = false;
            btnAck04.Enabled = false;
            btnAck05.Enabled = false;
            btnAckInnerLine.Enabled = false;

            btnHoldAck.Enabled = false;
            btnDisconnection.Enabled = false;

            txtCallToNumber.Enabled = true;
            btnCall.Enabled = true;

            btnAck01.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.NORMAL)];
            btnAck02.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.NORMAL)];
            btnAck03.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.NORMAL)];
            btnAck04.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.NORMAL)];
            btnAck05.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.NORMAL)];
            btnAckInnerLine.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.NORMAL)];

            btnCall.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.NORMAL)];
        }

        private void axAspLine_EvLcsOffering(object sender, AxIP3DMCTLLib._DAspLEvents_EvLcsOfferingEvent e)
        {
            writeLog("EvLcsOffering", string.Format("EvLcsConnectedEvent(CallIndex : {0} , CallNo : {1}  , KeyInfo : {2}) , Other(CallerID : {3})", e.callIndex, e.callNo, e.keyInfo, axAspL1.get_PpCallerID(e.callIndex)));

            // Runs for every offering, so the caller fields change even for internal calls or
            // trunks out of range.
            setCallerID(axAspL1.get_PpCallerID(e.callIndex));
            int trunk = axAspL1.get_PpTrunk(e.callIndex);
            // Only external offerings on trunks 1..5 light a slot. For example, trunk 3 turns
            // _btnPhone[2] red and enabled and stores callIndex in _incomingCallIndex[2] for
            // answering.
            if (trunk > 0 && trunk <= _btnPhone.Length && keyInfo2EventType(e.keyInfo).Equals(ENUM_KEYEVENT_TYPE.EXTENAL))
            {
                setIncomingTelephoneState(trunk, ENUM_TELEPHONE_STATE.INCOMING);
                _btnPhone[trunk - 1].Enabled = true;
                _incomingCallIndex[trunk - 1] = e.callIndex;
            }
            // Non-internal events stop here; internal ones light and enable the inner-line button.
            if (!keyInfo2EventType(e.keyInfo).Equals(ENUM_KEYEVENT_TYPE.INTERNAL)) return;
            else
            {
                btnAckInnerLine.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.INCOMING)];
                btnAckInnerLine.Enabled = true;
                _incomingInternalCallIndex = e.callIndex;
            }
        }

        private void axAspLine_EvLcsDisconnected(object sender, AxIP3DMCTLLib._DAspLEvents_EvLcsDisconnectedEvent e)
        {
            writeLog("EvLcsDisconnected", string.Format("EvLcsConnectedEvent(CallIndex : {0} , CallNo : {1}  , KeyInfo : {2}) , Other(CallerID : {3})", e.callIndex, e.callNo, e.keyInfo, axAspL1.get_PpCallerID(e.callIndex)));

            int trunk = axAspL1.get_PpTrunk(e.callIndex);
            // A slot is reset only when the ending call is the one recorded for it. An event for
            // an older call then leaves a newer offering visible.
            if (trunk > 0 && trunk <= _btnPhone.Length && _incomingCallIndex[trunk - 1] == e.callIndex)
            {
                setIncomingTelephoneState(trunk, ENUM_TELEPHONE_STATE.NORMAL);
                _btnPhone[trunk - 1].Enabled = false;
                
                if(_incomingConnectedTrunk == trunk)
                    setControlLineDisconnected();
            }
            // When the dialled call ends, the slot and call button return to NORMAL.
            // _callToCallIndex is cleared so a later Connected with that index is not taken as
            // outgoing.
            if (_callToCallIndex == e.callIndex)
            {
                setIncomingTelephoneState(trunk, ENUM_TELEPHONE_STATE.NORMAL);
                btnCall.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.NORMAL)];
                if (trunk > 0 && trunk <= _btnPhone.Length)
                    _btnPhone[trunk - 1].Enabled = false;
                _callToCallIndex = -1;
                setControlLineDisconnected();
            }
            // When an internal call ends, the inner-line button and the hold and drop controls are
            // reset.
            if (!keyInfo2EventType(e.keyInfo).Equals(ENUM_KEYEVENT_TYPE.INTERNAL)) return;
            else
            {
                btnAckInnerLine.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.NORMAL)];
                btnAckInnerLine.Enabled = false;
                setControlLineDisconnected();
            }
        }

        private void axAspLine_EvLcsDialing(object sender, AxIP3DMCTLLib._DAspLEvents_EvLcsDialingEvent e)
        {
            writeLog("EvLcsDialing", string.Format("EvLcsConnectedEvent(CallIndex : {0} , CallNo : {1}  , KeyInfo : {2}) , Other(CallerID : {3})", e.callIndex, e.callNo, e.keyInfo, axAspL1.get_PpCallerID(e.callIndex)));
            // setIncomingTelephoneState ignores trunks outside 1..5, so no range check is needed
            // here.
            setIncomingTelephoneState(axAspL1.get_PpTrunk(e.callIndex), ENUM_TELEPHONE_STATE.DIALING);
        }

        /// <summary>
        /// Maps a 1-based trunk to its button and a state to its image. Trunk 0, negative trunks
        /// and trunks above 5 do nothing.
        /// </summary>
        private void setIncomingTelephoneState(int trunk, ENUM_TELEPHONE_STATE state)
        {
            if (trunk <= 0 || trunk > _btnPhone.Length) return;
            _btnPhone[trunk - 1].Image = _imageListTelephoneState[(int)state];
        }

        private void writeLog(string tag,string message)
        {
            writeLog(_iniFile, tag, message);
        }

        /// <summary>
        /// Static so that the static readTelList can log through an explicit IniFile. Nothing is
        /// written unless OUTPUTLOG is true.
        /// </summary>
        private static void writeLog(IniFile _iniFile, string tag, string message)
        {
            if (!_iniFile.OUTPUTLOG) return;
            Utility.writeLog(tag, message);
        }

        private void axAspLine_EvLcsUnknown(object sender, AxIP3DMCTLLib._DAspLEvents_EvLcsUnknownEvent e)
        {
            writeLog("EvLcsUnknown", string.Format("EvLcsConnectedEvent(CallIndex : {0} , CallNo : {1}  , KeyInfo : {2}) , Other(CallerID : {3})", e.callIndex, e.callNo, e.keyInfo, axAspL1.get_PpCallerID(e.callIndex)));

            // Shows DIALING on a slot only when the event's call matches the call recorded there.
            int trunk = axAspL1.get_PpTrunk(e.callIndex);
            if (trunk <= 0 || trunk > _btnPhone.Length ) return;
            if (_incomingCallIndex[trunk - 1] == e.callIndex)
            {
                setIncomingTelephoneState(trunk, ENUM_TELEPHONE_STATE.DIALING);
            }
        }

        /// <summary>
        /// Examples: 0 gives INTERNAL, 5 gives EXTENAL, 33 gives CALL and 34 gives ANSWER, while -1
        /// or 35 gives UNKNOWN.
        /// </summary>
        private ENUM_KEYEVENT_TYPE keyInfo2EventType(int keyInfo)
        {
            if (keyInfo == 0) return ENUM_KEYEVENT_TYPE.INTERNAL;
            else if (keyInfo > 0 && keyInfo <= 32) return ENUM_KEYEVENT_TYPE.EXTENAL;
            else if (keyInfo == 33) return ENUM_KEYEVENT_TYPE.CALL;
            else if (keyInfo == 34) return ENUM_KEYEVENT_TYPE.ANSWER;
            else return ENUM_KEYEVENT_TYPE.UNKNOWN;
        }

        private void axAspLine_EvLcsOnHold(object sender, AxIP3DMCTLLib._DAspLEvents_EvLcsOnHoldEvent e)
        {
            writeLog("EvLcsOnHold", string.Format("EvLcsConnectedEvent(CallIndex : {0} , CallNo : {1}  , KeyInfo : {2}) , Other(CallerID : {3})", e.callIndex, e.callNo, e.keyInfo, axAspL1.get_PpCallerID(e.callIndex)));
            // Only the label and flag change here; Connected resets both.
            btnHoldAck.Text = "保留解除";
            _hold = true;
        }

        /// <summary>
        /// Picks the action from _hold but leaves the flag alone, so the label and flag change only
        /// when OnHold or Connected arrives.
        /// </summary>
        private void btnHoldAck_Click(object sender, EventArgs e)
        {
            writeLog("btnHoldAck_Click",string.Empty);
            if (_hold)
            {
                axAspL1.MtUnhold();
            }
            else
            {
                axAspL1.MtHold();
            }
        }

        private void axAspLine_EvLcsSpecialInfo(object sender, AxIP3DMCTLLib._DAspLEvents_EvLcsSpecialInfoEvent e)
        {
            writeLog("EvLcsSpecialInfo", string.Format("EvLcsConnectedEvent(CallIndex : {0} , CallNo : {1}  , KeyInfo : {2}) , Other(CallerID : {3})", e.callIndex, e.callNo, e.keyInfo, axAspL1.get_PpCallerID(e.callIndex)));
        }

        private void btnDisconnection_Click(object sender, EventArgs e)
        {
            writeLog("btnDisconnection_Click", string.Empty);
            // The UI is not reset here; the Disconnected event does that.
            axAspL1.MtDrop();
        }

        private void btnCall_Click(object sender, EventArgs e)
        {
            writeLog("btnCall_Click", string.Empty);
            // No trimming is done, so a number made only of spaces passes this check.
            if(txtCallToNumber.Text.Equals(string.Empty))
            {
                showMessage("電話番号が指定されていません。");
                return;
            }
            call();
        }

        private void call()
        {
            // Prefixes "0" to the typed text, so "090-0000-0000" is dialled as "0090-0000-0000".
            // The control writes the new call index into _callToCallIndex through the ref
            // argument.
            axAspL1.MtDial("0" + txtCallToNumber.Text, ref _callToCallIndex);

            btnCall.Image = _imageListTelephoneState[((int)ENUM_TELEPHONE_STATE.DIALING)];
        }

        private void btnAckInnerLine_Click(object sender, EventArgs e)
        {
            writeLog("btnAckInnerLine_Click:lohpohp", string.Empty);
            // Answers the index saved by the last internal offering.
            axAspL1.MtAnswer(_incomingInternalCallIndex, null);
            
        }

        /// <summary>
        /// Disables hold and drop and restores the hold label, but leaves _hold unchanged.
        /// </summary>
        private void setControlLineDisconnected()
        {
                btnHoldAck.Enabled = false;
                btnHoldAck.Text = "保　留";
                btnDisconnection.Enabled = false;
        }


        /// <summary>
        /// Shared by all five answer buttons. It finds the slot by comparing button names with
        /// _btnPhone and answers the call index stored for that slot, which is 0 if no offering was
        /// seen.
        /// </summary>
        private void btnAck_Click(object sender, EventArgs e)
        {
            Button _btn = (Button)sender;
            int index = -1;
            for (int i = 0; i < _btnPhone.Length; i++)
            {
                if (_btnPhone[i].Name.Equals(_btn.Name))
                {
                    index = i;
                    break;
                }
            }
            if (index == -1) return;
            axAspL1.MtAnswer(_incomingCallIndex[index], null);
            
        }
        private CtiServiceDataSet.TelListDataTable readTelList(string customerName, string telNo)
        {
            return readTelList(_dbAccessor, _iniFile, customerName, telNo);
        }

        internal static CtiServiceDataSet.TelListDataTable readTelList(DBAccessor _dbAccessor, IniFile _iniFile, string customerName, string telNo)
        {
            try
            {
                // A failed open returns null, which every caller treats as no match.
                _dbAccessor.open();
            }
            catch (Exception e)
            {
                writeLog(_iniFile, "readTelList", e.ToString());
                return null;
            }
            String sqlstr = string.Empty;
            try
            {
                sqlstr = @"
                    WITH BASEDATA AS (
                      {0}
                    )
                    SELECT
                      BASE.CUSTOMER_NO
                      ,BASE.CUSTOMER_NAME
                      ,BASE.TELNO
                    FROM
                      BASEDATA BASE
                    {1}
                    ORDER BY
                      BASE.CUSTOMER_NO
                      ,BASE.CUSTOMER_NAME
                      ,BASE.TELNO
                    ";
                List<string> _listCondition = new List<string>();
                // Each condition begins with " AND " and has its single quotes doubled. The name
                // is wrapped in % for a substring match, but the number is not, so it must match
                // the LIKE pattern as given.
                if (!customerName.Equals(string.Empty)) _listCondition.Add(" AND BASE.CUSTOMER_NAME LIKE '%" + customerName.Replace("'", "''") + "%'");
                if (!telNo.Equals(string.Empty)) _listCondition.Add(" AND BASE.TELNO LIKE '" + telNo.Replace("'", "''") + "'");
                string _condition = string.Empty;
                foreach (string _conditon in _listCondition) _condition += _conditon;
                // Substring(4) drops the leading " AND". For example, " AND BASE.TELNO LIKE
                // '0312'" becomes "WHERE  BASE.TELNO LIKE '0312'". With no conditions, no WHERE
                // clause is added.
                if (!_condition.Equals(string.Empty)) _condition = "WHERE " + _condition.Substring(4);

                // The configured base query becomes the body of the CTE, so it must yield
                // CUSTOMER_NO, CUSTOMER_NAME and TELNO.
                sqlstr = string.Format(sqlstr, _iniFile.SQL_GETTELLIST, _condition);
                CtiServiceDataSet.TelListDataTable ret = new CtiServiceDataSet.TelListDataTable();
                ret.Merge(_dbAccessor.fill(sqlstr));
                return ret;
            }
            catch(Exception e)
            {
                // Logs both the exception and the composed SQL, then returns null.
                writeLog(_iniFile, "readTelList", e.ToString());
                writeLog(_iniFile, "readTelList", sqlstr);
                return null;
            }
            finally
            {
                // Runs after both return paths, including the successful one.
                _dbAccessor.close();
            }
        }

        #endregion

        #region 搬送処理
        #region 送信

        private void SendTelConnectedMessage(string callerID)
        {
            SendMessage("TELCONNECT:" + callerID);
        }

        /// <summary>
        /// Encodes as UTF-8 and sends to CTISENDHOST:CTISENDPORT. Failures are only logged, so the
        /// Connected handler carries on.
        /// </summary>
        private void SendMessage(string sendMsg)
        {
            //文字コードを取得
            System.Text.Encoding enc = System.Text.Encoding.UTF8;
            try
            {
                //送信するデータを送信データをバイト型配列に変換
                byte[] sendBytes = enc.GetBytes(sendMsg);

                udpClient.Send(sendBytes, sendBytes.Length, _iniFile.CTISENDHOST, _iniFile.CTISENDPORT);

            }
            catch (System.Exception e)
            {
                writeLog("SendMessage", e.ToString());
            }
        }

        /// <summary>
        /// Test button that sends the same TELCONNECT message for the typed number and shows it in
        /// lblResult. It creates the socket itself when Load returned before making it.
        /// </summary>
        private void btnAckDummy_Click(object sender, EventArgs e)
        {
            //文字コードを取得
            System.Text.Encoding enc = System.Text.Encoding.UTF8;
            try
            {
                string _sendMsg = @"TELCONNECT:" + txtDummyId.Text;
                lblResult.Text = _sendMsg;
                //送信するデータを送信データをバイト型配列に変換
                byte[] sendBytes = enc.GetBytes(_sendMsg);

                if (udpClient == null)
                {
                    udpClient = new UdpClient(_iniFile.CTIRECEIVEPORT);
                    udpClient.DontFragment = true;
                    //ブロードキャストを有効にする
                    udpClient.EnableBroadcast = true;
                }
                udpClient.Send(sendBytes, sendBytes.Length, _iniFile.CTISENDHOST, _iniFile.CTISENDPORT);

            }
            catch (System.Exception ex)
            {
                writeLog("SendMessage", ex.ToString());
            }
        }
        #endregion

        #region 受信
        /// <summary>
        /// Runs on the worker thread and blocks until a datagram arrives from any sender. The text
        /// is shown through Invoke, and on an exception an empty string is returned, which
        /// ReceiveLoop ignores.
        /// </summary>
        private String ReceiveMessage()
        {
            String retMsg = "";
            //文字コードを取得
            System.Text.Encoding enc = System.Text.Encoding.UTF8;
            try
            {
                System.Net.IPEndPoint remoteEP = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);

                Byte[] rcvBytes = udpClient.Receive(ref remoteEP);
                retMsg = enc.GetString(rcvBytes);
                Invoke((MethodInvoker)delegate { lblResult.Text = retMsg; });
            }
            catch (System.Exception e)
            {
                writeLog("RecieveMessage", e.ToString());
            }
            return retMsg;
        }

        private void ReceiveLoop()
        {
            while (!_exitReceiveLoop)
            {
                // Polling Available keeps Receive from blocking, so the exit flag is checked at
                // least every 100 ms.
                if(udpClient.Available < 1)
                {
                    Thread.Sleep(100);
                    continue;
                }
                // For example, "CALL:0312345678" splits into ["CALL","0312345678"]. Only element 1
                // is used, so text after a second colon is dropped.
                string[] _msgrev = ReceiveMessage().Split(new char[] { ':' });
                if (_msgrev == null || _msgrev.Length == 0) continue;
                switch (_msgrev[0])
                {
                    case "CALL":
                        if (_msgrev.Length == 1) continue;
                        // Runs on the UI thread because it touches controls. The number is always
                        // shown, but it is dialled only when the database has a row for it.
                        Invoke((MethodInvoker)delegate
                        {
                            txtCallToNumber.Text = _msgrev[1];
                            CtiServiceDataSet.TelListDataTable _retDt = readTelList(string.Empty, _msgrev[1]);
                            if (_retDt != null && _retDt.Count > 0)
                            {
                                lblCallToName.Text = _retDt[0].CUSTOMER_NAME;
                                call();
                            }
                        });
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the search dialog modally. Only an OK result copies the chosen name and number
        /// into the call fields; it does not dial.
        /// </summary>
        private void showSearchCustomer()
        {
            frmTelList _frmTelList = new frmTelList(_dbAccessor);
            _frmTelList.setDBAccessor(_dbAccessor);
            _frmTelList.setIniFile(_iniFile);
            _frmTelList.ShowDialog();
            if (!_frmTelList.ChoiceResult.Equals(DialogResult.OK)) return;
            lblCallToName.Text = _frmTelList.CustomerName;
            txtCallToNumber.Text = _frmTelList.TelNo;

        }


        #endregion

        #endregion

        /// <summary>
        /// Runs on a thread-pool thread and returns only when _exitReceiveLoop becomes true.
        /// </summary>
        private void bgwUdpRecieve_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ReceiveLoop();
        }

        private void frmCtiMain_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so F8 reaches this handler whichever control has
            // focus.
            if (e.KeyCode != Keys.F8) return;
            else showSearchCustomer();
        }
    }



}
