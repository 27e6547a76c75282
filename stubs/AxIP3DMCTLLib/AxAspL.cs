// スタンドイン: PBX の回線制御 ActiveX (IP3DMCTLLib の AspL) と、その AxInterop ラッパー AxIP3DMCTLLib.AxAspL の代わりです。
// 本物は PBX のデバイスドライバーで、ここでは手に入らないため、frmCtiMain が使うメンバーだけを持つ普通のコントロールにしています。
// 通話(コールインデックス・トランク・keyInfo・相手番号・状態)を自分で持ち、イベントは本物と同じく UI スレッドへ非同期(BeginInvoke)で上げます。
// PBX の向こう側(ほかの電話)は、MtOpen が始める標準入力の読み取りが演じます。1 行 1 コマンド(Command を参照)。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AxIP3DMCTLLib
{
    public class _DAspLEvents_Event
    {
        public int callIndex;
        public int callNo;
        public int keyInfo;

        public _DAspLEvents_Event(int callIndex, int callNo, int keyInfo)
        {
            this.callIndex = callIndex;
            this.callNo = callNo;
            this.keyInfo = keyInfo;
        }
    }

    public class _DAspLEvents_EvLcsOfferingEvent : _DAspLEvents_Event { public _DAspLEvents_EvLcsOfferingEvent(int callIndex, int callNo, int keyInfo) : base(callIndex, callNo, keyInfo) { } }
    public class _DAspLEvents_EvLcsConnectedEvent : _DAspLEvents_Event { public _DAspLEvents_EvLcsConnectedEvent(int callIndex, int callNo, int keyInfo) : base(callIndex, callNo, keyInfo) { } }
    public class _DAspLEvents_EvLcsDisconnectedEvent : _DAspLEvents_Event { public _DAspLEvents_EvLcsDisconnectedEvent(int callIndex, int callNo, int keyInfo) : base(callIndex, callNo, keyInfo) { } }
    public class _DAspLEvents_EvLcsDialingEvent : _DAspLEvents_Event { public _DAspLEvents_EvLcsDialingEvent(int callIndex, int callNo, int keyInfo) : base(callIndex, callNo, keyInfo) { } }
    public class _DAspLEvents_EvLcsOnHoldEvent : _DAspLEvents_Event { public _DAspLEvents_EvLcsOnHoldEvent(int callIndex, int callNo, int keyInfo) : base(callIndex, callNo, keyInfo) { } }
    public class _DAspLEvents_EvLcsUnknownEvent : _DAspLEvents_Event { public _DAspLEvents_EvLcsUnknownEvent(int callIndex, int callNo, int keyInfo) : base(callIndex, callNo, keyInfo) { } }
    public class _DAspLEvents_EvLcsSpecialInfoEvent : _DAspLEvents_Event { public _DAspLEvents_EvLcsSpecialInfoEvent(int callIndex, int callNo, int keyInfo) : base(callIndex, callNo, keyInfo) { } }

    public delegate void _DAspLEvents_EvLcsOfferingEventHandler(object sender, _DAspLEvents_EvLcsOfferingEvent e);
    public delegate void _DAspLEvents_EvLcsConnectedEventHandler(object sender, _DAspLEvents_EvLcsConnectedEvent e);
    public delegate void _DAspLEvents_EvLcsDisconnectedEventHandler(object sender, _DAspLEvents_EvLcsDisconnectedEvent e);
    public delegate void _DAspLEvents_EvLcsDialingEventHandler(object sender, _DAspLEvents_EvLcsDialingEvent e);
    public delegate void _DAspLEvents_EvLcsOnHoldEventHandler(object sender, _DAspLEvents_EvLcsOnHoldEvent e);
    public delegate void _DAspLEvents_EvLcsUnknownEventHandler(object sender, _DAspLEvents_EvLcsUnknownEvent e);
    public delegate void _DAspLEvents_EvLcsSpecialInfoEventHandler(object sender, _DAspLEvents_EvLcsSpecialInfoEvent e);

    public class AxAspL : Control, ISupportInitialize
    {
        private enum CallState { Offering, Dialing, Connected, OnHold, Idle }

        private class Call
        {
            public int KeyInfo;
            public string Number;
            public CallState State;
        }

        // 外線のキーは keyInfo 1-32 (frmCtiMain.keyInfo2EventType) です。画面のボタンは 1-5 だけです。
        private const int TRUNKS = 32;
        private const string LINE_NAME = "EXTENSION 114 Keyset";
        private static bool _readingConsole = false;

        private readonly object _lock = new object();
        private readonly Dictionary<int, Call> _calls = new Dictionary<int, Call>();
        private int _lastCallIndex = 0;
        private int _currentCallIndex = 0;
        private int _errCode = -1;

        public event _DAspLEvents_EvLcsOfferingEventHandler EvLcsOffering;
        public event _DAspLEvents_EvLcsConnectedEventHandler EvLcsConnected;
        public event _DAspLEvents_EvLcsDisconnectedEventHandler EvLcsDisconnected;
        public event _DAspLEvents_EvLcsDialingEventHandler EvLcsDialing;
        public event _DAspLEvents_EvLcsOnHoldEventHandler EvLcsOnHold;
        public event _DAspLEvents_EvLcsUnknownEventHandler EvLcsUnknown;
        public event _DAspLEvents_EvLcsSpecialInfoEventHandler EvLcsSpecialInfo;

        /// <summary>
        /// In this stub OcxState is only a stored value with no effect, whereas on an AxHost
        /// setting it hands the saved property state to the ActiveX control.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public int PpErrCode
        {
            get { return _errCode; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void MtOpen()
        {
            _errCode = 0;
            if (_readingConsole) return;
            _readingConsole = true;
            Thread reader = new Thread(readConsole);
            reader.IsBackground = true;
            reader.Start();
        }

        public void MtClose()
        {
            _errCode = -1;
        }

        public string MtLineName(int line)
        {
            return LINE_NAME;
        }

        public string get_PpCallerID(int callIndex)
        {
            lock (_lock)
            {
                Call call;
                return _calls.TryGetValue(callIndex, out call) ? call.Number : string.Empty;
            }
        }

        public int get_PpTrunk(int callIndex)
        {
            lock (_lock)
            {
                Call call;
                // 外線はトランク番号 = keyInfo、内線(keyInfo 0)はトランクなしです。
                return _calls.TryGetValue(callIndex, out call) ? call.KeyInfo : 0;
            }
        }

        public int MtAnswer(int callIndex, object reserved)
        {
            lock (_lock)
            {
                Call call;
                if (!_calls.TryGetValue(callIndex, out call) || call.State != CallState.Offering) return -1;
                call.State = CallState.Connected;
                _currentCallIndex = callIndex;
                post(callIndex, call, (i, c, k) => EvLcsConnected?.Invoke(this, new _DAspLEvents_EvLcsConnectedEvent(i, c, k)));
                return 0;
            }
        }

        public void MtHold()
        {
            changeCurrent(CallState.Connected, CallState.OnHold, (i, c, k) => EvLcsOnHold?.Invoke(this, new _DAspLEvents_EvLcsOnHoldEvent(i, c, k)));
        }

        public void MtUnhold()
        {
            changeCurrent(CallState.OnHold, CallState.Connected, (i, c, k) => EvLcsConnected?.Invoke(this, new _DAspLEvents_EvLcsConnectedEvent(i, c, k)));
        }

        public void MtDrop()
        {
            lock (_lock)
            {
                disconnect(_currentCallIndex);
            }
        }

        public int MtDial(string number, ref int callIndex)
        {
            lock (_lock)
            {
                int trunk = 1;
                while (trunk <= TRUNKS && isTrunkBusy(trunk)) trunk++;
                if (trunk > TRUNKS) return -1;
                callIndex = addCall(trunk, number, CallState.Dialing);
                _currentCallIndex = callIndex;
                int dialed = callIndex;
                post(dialed, _calls[dialed], (i, c, k) => EvLcsDialing?.Invoke(this, new _DAspLEvents_EvLcsDialingEvent(i, c, k)));
                // 相手はおよそ 1 秒後に自分で応答します。
                Task.Delay(1000).ContinueWith(task => answeredByFarEnd(dialed));
                return 0;
            }
        }

        /// <summary>
        /// PBX の向こう側から来る 1 行のコマンドです。
        /// "Offering keyInfo callerID"(keyInfo 0: 内線から、1-32: そのトランクの外線), "Disconnected callIndex",
        /// "Unknown callIndex", "SpecialInfo callIndex"。それぞれ、そのイベントを上げます。
        /// </summary>
        public void Command(string line)
        {
            string[] words = (line ?? string.Empty).Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int number;
            if (words.Length < 2 || !int.TryParse(words[1], out number)) return;
            lock (_lock)
            {
                Call call;
                switch (words[0])
                {
                    case "Offering":
                        int callIndex = addCall(number, words.Length > 2 ? words[2] : string.Empty, CallState.Offering);
                        post(callIndex, _calls[callIndex], (i, c, k) => EvLcsOffering?.Invoke(this, new _DAspLEvents_EvLcsOfferingEvent(i, c, k)));
                        break;
                    case "Disconnected":
                        disconnect(number);
                        break;
                    case "Unknown":
                        if (_calls.TryGetValue(number, out call))
                            post(number, call, (i, c, k) => EvLcsUnknown?.Invoke(this, new _DAspLEvents_EvLcsUnknownEvent(i, c, k)));
                        break;
                    case "SpecialInfo":
                        if (_calls.TryGetValue(number, out call))
                            post(number, call, (i, c, k) => EvLcsSpecialInfo?.Invoke(this, new _DAspLEvents_EvLcsSpecialInfoEvent(i, c, k)));
                        break;
                }
            }
        }

        private void readConsole()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                Command(line);
            }
        }

        private bool isTrunkBusy(int trunk)
        {
            foreach (Call call in _calls.Values)
            {
                if (call.KeyInfo == trunk && call.State != CallState.Idle) return true;
            }
            return false;
        }

        private int addCall(int keyInfo, string number, CallState state)
        {
            _lastCallIndex++;
            _calls[_lastCallIndex] = new Call { KeyInfo = keyInfo, Number = number, State = state };
            return _lastCallIndex;
        }

        private void changeCurrent(CallState from, CallState to, Action<int, int, int> raise)
        {
            lock (_lock)
            {
                Call call;
                if (!_calls.TryGetValue(_currentCallIndex, out call) || call.State != from) return;
                call.State = to;
                post(_currentCallIndex, call, raise);
            }
        }

        private void answeredByFarEnd(int callIndex)
        {
            lock (_lock)
            {
                Call call = _calls[callIndex];
                if (call.State != CallState.Dialing) return;
                call.State = CallState.Connected;
                post(callIndex, call, (i, c, k) => EvLcsConnected?.Invoke(this, new _DAspLEvents_EvLcsConnectedEvent(i, c, k)));
            }
        }

        private void disconnect(int callIndex)
        {
            Call call;
            if (!_calls.TryGetValue(callIndex, out call) || call.State == CallState.Idle) return;
            call.State = CallState.Idle;
            if (_currentCallIndex == callIndex) _currentCallIndex = 0;
            post(callIndex, call, (i, c, k) => EvLcsDisconnected?.Invoke(this, new _DAspLEvents_EvLcsDisconnectedEvent(i, c, k)));
        }

        private void post(int callIndex, Call call, Action<int, int, int> raise)
        {
            int keyInfo = call.KeyInfo;
            BeginInvoke(new MethodInvoker(() => raise(callIndex, callIndex, keyInfo)));
        }
    }
}
