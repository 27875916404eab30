/*
 * A TCP client that reports connects, disconnects and whole received packets to NetCenter. Connect
 * starts a background connect thread. On success, a socket thread loops between sending and
 * reading length-prefixed packets. SendBuf stages one packet at a time, and the socket thread
 * moves it into the write buffer and sends it, possibly over several passes. A failed or timed-out
 * connect retries once through _ReConnect before a disconnect is reported. stopAndDestory sets
 * _notifyToExit and drops NetCenter, so later callbacks report nothing.
 */
using UnityEngine;

public class SocketManager {
    /// <summary>
    /// This is the receiver of every notification, and stopAndDestory sets it to null.
    /// </summary>
    private NetCenter _netCenter;

    public SocketManager() {
        _netCenter = Singleton<NetCenter>.Instance;
    }


    /// <summary>
    /// mReadBuf holds the packet being read, starting at offset 0. mTWriteBuf is the staging copy
    /// filled by SendBuf, and mWriteBuf is what the socket thread is sending.
    /// </summary>
    byte[] mReadBuf = new byte[Constants.STMAXREADBUFSIZE];
    byte[] mTWriteBuf = new byte[Constants.STMAXWRITEBUFSIZE];
    byte[] mWriteBuf = new byte[Constants.STMAXWRITEBUFSIZE];
    string _currIP;
    int _currPort;
    /// <summary>
    /// This counts connect retries and goes back to 0 when retrying is given up.
    /// </summary>
    int _tryConnectCount;
    bool _isrunning;
    /// <summary>
    /// Once set by stopAndDestory, this is never cleared, so this instance cannot report anything
    /// again.
    /// </summary>
    bool _notifyToExit;

    System.Net.Sockets.Socket clientSocket;
    System.Threading.Thread receiveThread;
    System.Threading.Thread connectThread;

    /// <summary>
    /// Expected length is 0 until a header is decoded. The available size counts the bytes of the
    /// current packet held so far.
    /// </summary>
    int mReadBufExpectedDataSize;
    int mReadBufDataReadAvailableSize;
    /// <summary>
    /// A staged size of 0 means SendBuf may stage the next packet.
    /// </summary>
    int mTAvailableWriteBufDataSize;
    /// <summary>
    /// These two fields are the size of the packet being sent and how much of it has gone out.
    /// </summary>
    int mWriteBufExpectedDataSize;
    int mWriteBufDataOffsetToSend;

    public bool IsRunning {
        get {
            return _isrunning;
        }
    }

    void _onStreamSocket() {
        int ret = 0;
        // Poll timeouts are in microseconds. Sending has priority, so reads wait until both write
        // buffers are empty. A closed peer makes Poll report readable, and the following zero-byte
        // Receive returns -1.
        while (!_notifyToExit && _isrunning) {
            if (mWriteBufExpectedDataSize > 0 || mTAvailableWriteBufDataSize > 0) {
                if (clientSocket.Poll(100, System.Net.Sockets.SelectMode.SelectWrite)) {
                    ret = _sendToSocket();
                }
            } else {
                if (clientSocket.Poll(30, System.Net.Sockets.SelectMode.SelectRead)) {
                    ret = _readfromsocket();
                }
            }

            // ret keeps its last value across passes, and any -1 ends the loop.
            if (ret < 0) {
                //error break            
                break;
            }
        }

        //maybe here the spcket is disconnected and call callback 
        _notifyDisconnected();
        // The loop ends on an error or when _isrunning is cleared. All counters are then zeroed,
        // which drops any staged or partly sent data.
        _resetBuf();
    }

    /// <summary>
    /// With _isrunning cleared the socket thread leaves its loop, and is waited for before the
    /// read/write counters are cleared (a read in progress keeps them) and the socket is shut down
    /// in finally.
    /// </summary>
    bool _close() {
        _isrunning = false;
        try {
            if (receiveThread != null) {
                // Join is skipped on the receive thread itself, because a thread cannot wait for
                // its own end.
                if (receiveThread != System.Threading.Thread.CurrentThread && receiveThread.IsAlive) {
                    receiveThread.Join();
                }
                receiveThread = null;
            }
            mReadBufExpectedDataSize = 0;
            mReadBufDataReadAvailableSize = 0;
            mWriteBufExpectedDataSize = 0;
            mWriteBufDataOffsetToSend = 0;
            return true;
        } catch (System.Exception e) {
            UnityEngine.Debug.LogException(e);
            return false;
        } finally {
            // Shutdown and Close run only on a connected socket, and only then is the field
            // cleared.
            if (clientSocket != null && clientSocket.Connected) {
                clientSocket.Shutdown(System.Net.Sockets.SocketShutdown.Both);
                clientSocket.Close();
                clientSocket = null;
            }
        }
    }

    void _ReConnect() {
        // A reconnect reuses the stored _currIP and _currPort.
        if (_close()) {
            _StartConnectASynSocket();
        }
    }

    /// <summary>
    /// Threads cannot be aborted on this runtime; the connect thread makes its one attempt and ends.
    /// </summary>
    void _stopConnectThread() {
        connectThread = null;
    }

    void _StartConnectASynSocket() {
        _stopConnectThread();
        // Each attempt gets a new background thread, which does not keep the process alive on
        // exit.
        connectThread = new System.Threading.Thread(new System.Threading.ThreadStart(_onConnet));
        connectThread.IsBackground = true;
        connectThread.Start();
    }

    void _onConnet() {
        try {
            System.Net.Sockets.AddressFamily ipType = System.Net.Sockets.AddressFamily.InterNetwork;
            string ipAddress = System.String.Empty;
            // The address and address family used below come from IPv6SupportMidleware for the
            // stored host and port.
            IPv6SupportMidleware.getIPType(_currIP, _currPort.ToString(), out ipAddress, out ipType);
            clientSocket = new System.Net.Sockets.Socket(ipType, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
            clientSocket.NoDelay = true;  //必须关闭掉Nalgo算法
            // With lingering disabled, Close returns at once instead of waiting for unsent data.
            System.Net.Sockets.LingerOption lingerOption = new System.Net.Sockets.LingerOption(false, 0);
            clientSocket.LingerState = lingerOption;
            System.IAsyncResult ir = clientSocket.BeginConnect(ipAddress, _currPort, new System.AsyncCallback(_onConnect_Sucess), clientSocket);
            // This waits up to 3000 ms for the connect. A timeout goes to the same path as a
            // failure.
            bool success = ir.AsyncWaitHandle.WaitOne(3000, true);
            if (!success) {
                _onConnect_Outtime();
            }

        } catch (System.Exception ex) {
            UnityEngine.Debug.LogError(ex.ToString());
            _onConnect_Outtime();
        }
    }


    /// <summary>
    /// Runs on the async callback thread. A connect that completes after stopAndDestory only closes
    /// the socket. SendBuf drops data unless _isrunning is set, so it is set before the receive
    /// thread starts and the login packet is queued on this socket; NetCenter hears of the connect
    /// only after that, so the login goes out first.
    /// </summary>
    void _onConnect_Sucess(System.IAsyncResult iar) {
        try {
            System.Net.Sockets.Socket client = (System.Net.Sockets.Socket)iar.AsyncState;
            // EndConnect throws SocketException when the connect failed, and the catch below
            // treats that as a timeout.
            clientSocket.EndConnect(iar);
            if (_notifyToExit) {
                _close();
                return;
            }

            _isrunning = true;
            receiveThread = new System.Threading.Thread(new System.Threading.ThreadStart(_onStreamSocket));
            receiveThread.IsBackground = true;
            receiveThread.Start();
            // The login packet is sent only in the LoginPB flow. It carries the account and server
            // zone from NetCenter, serialized and wrapped in a CommandMessage with fixed command
            // and action numbers.
            if (Singleton<NetCenter>.Instance.loginFlow == LoginFlow.LoginPB) {
                LorleLio.LoginPB loginPB = new LorleLio.LoginPB();
                loginPB.accountid = Singleton<NetCenter>.Instance.account;
                loginPB.thissvrzoneid = Singleton<NetCenter>.Instance.svr;
                byte[] data = Serilizer.Serialize(loginPB);
                CommandMessage _msgLoginPB = new CommandMessage();
                _msgLoginPB.Reset();
                _msgLoginPB.PutCmd(4353);
                _msgLoginPB.PutAction(1);
                SLua.ByteArray barr = new SLua.ByteArray(data);
                _msgLoginPB.WriteProtobuf(barr);
                byte[] buf = _msgLoginPB.ToBytes();
                SendBuf(buf, buf.Length);
            }
            _notifyConnected();
        } catch (System.Net.Sockets.SocketException ex) {
            UnityEngine.Debug.LogError(ex.ToString());
            _onConnect_Outtime();
        }
    }


    void _onConnect_Outtime() {
        _stopConnectThread();
        // The first failure starts a reconnect and stays silent. The second finds the count at 1,
        // resets it and reports a disconnect.
        if (!_needRetryConnect()) {
            _notifyDisconnected();
        }
    }



    void _notifyDisconnected() {
        _isrunning = false;
        // _isrunning is cleared in every case, which stops the socket loop, but NetCenter hears
        // only when the client is not exiting.
        if (!_notifyToExit && _netCenter != null) {
            _netCenter.socketWrapperDisconnected();
        }
    }

    void _notifyConnected() {
        _isrunning = true;
        if (_netCenter != null) {
            _netCenter.socketWrapperConnected();
        }
    }

    bool _needRetryConnect() {
        if (_tryConnectCount >= 1) {
            _tryConnectCount = 0;
            return false;
        } else {
            UnityEngine.Debug.LogError("_needRetryConnect " + _tryConnectCount);
            _ReConnect();
            _tryConnectCount += 1;
            return true;
        }
    }

    void notifyrecvdata(ref byte[] _buff, int _buffSize) {
        if (IsRunning) {
            if (!_notifyToExit) {
                if (_netCenter != null) {
                    // NetCenter receives mReadBuf itself together with the packet length. The next
                    // read overwrites that buffer from offset 0 once this call returns.
                    _netCenter.receivedBufFromCPPCurlWrapper(ref mReadBuf, mReadBufExpectedDataSize);
                }
            }
        }
    }

    private int _sendToSocket() {
        // Staged data moves over only after the previous send has finished, which frees staging
        // for the next SendBuf. For example, 300 bytes staged with 120 sent leaves offset 120, and
        // the next pass sends the other 180.
        if (mWriteBufExpectedDataSize == 0 && mTAvailableWriteBufDataSize > 0) {
            System.Array.Copy(mTWriteBuf, 0, mWriteBuf, 0, mTAvailableWriteBufDataSize);
            mWriteBufExpectedDataSize = mTAvailableWriteBufDataSize;
            mWriteBufDataOffsetToSend = 0;
            mTAvailableWriteBufDataSize = 0;
        }

        if (mWriteBufExpectedDataSize > 0) {
            System.Net.Sockets.SocketError err;
            
            int nByte = clientSocket.Send(mWriteBuf,
                                          mWriteBufDataOffsetToSend,
                                          mWriteBufExpectedDataSize - mWriteBufDataOffsetToSend,
                                          System.Net.Sockets.SocketFlags.None, out err);
            // Any result other than Success ends the socket loop.
            if (err == System.Net.Sockets.SocketError.Success) {
                mWriteBufDataOffsetToSend += nByte;
                if (mWriteBufDataOffsetToSend >= mWriteBufExpectedDataSize) {
                    mWriteBufDataOffsetToSend = 0;
                    mWriteBufExpectedDataSize = 0;
                }
            } else {
                UnityEngine.Debug.LogWarning(" _sendToSocket failed error " + err);            
                return -1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Two phases. While fewer than STMINPKLENSIZE bytes are held, the rest of a header chunk is read
    /// and the first 4 bytes are decoded as the total packet length, host byte order; a packet no
    /// longer than the header chunk is then whole. Otherwise the remainder is read up to that
    /// length. A declared length above the read buffer size closes the socket.
    /// </summary>
    private int _readfromsocket() {
        //如果接收到的数据小于最小包长
        if (mReadBufDataReadAvailableSize < Constants.STMINPKLENSIZE) {
            System.Net.Sockets.SocketError err;
            //从客户端接收数据
            int availableBytes = clientSocket.Receive(
                                        mReadBuf, mReadBufDataReadAvailableSize, Constants.STMINHEADERSIZE - mReadBufDataReadAvailableSize, System.Net.Sockets.SocketFlags.None, out err);
            if (err == System.Net.Sockets.SocketError.Success) {
                //有可用数据
                if (availableBytes > 0) {
                    mReadBufDataReadAvailableSize += availableBytes;
                } else {
                    // A successful Receive that returns zero bytes means the peer closed the
                    // connection.
                    UnityEngine.Debug.LogError(" socket disconnect error occured");
                    return -1;
                }

                //判断是否已经接收到了一个小数据包
                if (mReadBufDataReadAvailableSize >= Constants.STMINPKLENSIZE) {
                    // The declared length counts the header bytes too, because it is compared with
                    // the total bytes held.
                    mReadBufExpectedDataSize = (int)(System.BitConverter.ToUInt32(mReadBuf, 0));
                    if (mReadBufExpectedDataSize > Constants.STMAXREADBUFSIZE) {
                        UnityEngine.Debug.LogError(" Socket  packet size is too large, close socket");
                        return -1;
                    }
                    if (mReadBufDataReadAvailableSize == mReadBufExpectedDataSize) {
                        notifyrecvdata(ref mReadBuf, mReadBufExpectedDataSize);
                        mReadBufDataReadAvailableSize = 0;
                        mReadBufExpectedDataSize = 0;
                    }
                }

            } else {
                UnityEngine.Debug.LogError(" _readfromsocket failed 544 error" + err);
                // Receive errors post SOCKET_ERROR_RE_MAINSCENE before the loop ends. Zero-byte
                // closes and oversized lengths do not post it.
                EventManager.GetInstance().PostEvent(E_GAME_EVENT.SOCKET_ERROR_RE_MAINSCENE);
				return -1;
            }
        } else if (mReadBufDataReadAvailableSize < mReadBufExpectedDataSize) {
            System.Net.Sockets.SocketError err;
            // Only the missing bytes are requested, so the next packet stays in the socket. With a
            // length of 60 and 25 bytes held, up to 35 are read.
            int availableBytes = clientSocket.Receive(
                                        mReadBuf, mReadBufDataReadAvailableSize, mReadBufExpectedDataSize - mReadBufDataReadAvailableSize, System.Net.Sockets.SocketFlags.None, out err);
            if (err == System.Net.Sockets.SocketError.Success) {
                if (availableBytes > 0) {
                    mReadBufDataReadAvailableSize += availableBytes;
                } else {
                    CSharpUtils.LogWarning(" some socket rec error occured");
                    return -1;
                }

                // Both counters are reset after delivery, so the next call starts a new header at
                // offset 0.
                if (mReadBufDataReadAvailableSize == mReadBufExpectedDataSize) {
                    notifyrecvdata(ref mReadBuf, mReadBufExpectedDataSize);
                    mReadBufDataReadAvailableSize = 0;
                    mReadBufExpectedDataSize = 0;

                } else if (mReadBufDataReadAvailableSize > mReadBufExpectedDataSize) {
                    //缓冲区溢出
                    UnityEngine.Debug.LogWarning("some socket rec overflow occured");
                }
            } else {
                UnityEngine.Debug.LogError(" _readfromsocket failed 589 error " + err);
                EventManager.GetInstance().PostEvent(E_GAME_EVENT.SOCKET_ERROR_RE_MAINSCENE);
                return -1;
            }
        }
        return 0;
    }


    public void Connect(string _currIP, int _currPort) {
        // Calls made while connected are ignored. The endpoint is stored for any later reconnect.
        if (!IsRunning) {
            this._currIP = _currIP;
            this._currPort = _currPort;
            _StartConnectASynSocket();
        }
    }

    public void SendBuf(byte[] _buf, int len) {
        if (_buf.Length == 0 || len <= Constants.STMINPKLENSIZE) {
            CSharpUtils.LogWarning("sendbuf buf is  too small ignore");
        }
        // A packet is dropped with only a log entry when the client is not running, when staging
        // is still full or when it exceeds the write buffer. Callers can check isWriteBufAvailabel
        // first.
        if (!IsRunning) {
            CSharpUtils.LogWarning("socket is not running,sendbuf failed");
            return;
        }
        if (!isWriteBufAvailabel()) {
            CSharpUtils.LogWarning("mTAvailableWriteBufDataSize is not zero");
            return;
        }

        if (len > Constants.STMAXWRITEBUFSIZE) {
            CSharpUtils.LogError("sendBuf buf is  too large");
            return;
        }
        // The bytes are copied, so the caller may reuse its array once this returns.
        System.Array.Copy(_buf, 0, mTWriteBuf, 0, len);
        mTAvailableWriteBufDataSize = len;
    }


    public bool isWriteBufAvailabel() {
        // Only staging is checked, so a packet can be staged while another is still being sent.
        if (mTAvailableWriteBufDataSize > 0) {
            return false;
        }
        return true;
    }

    void _resetBuf() {
        mReadBufExpectedDataSize = 0;
        mReadBufDataReadAvailableSize = 0;
        mWriteBufExpectedDataSize = 0;
        mWriteBufDataOffsetToSend = 0;
        mTAvailableWriteBufDataSize = 0;
    }
    public void stopAndDestory() {
        // The exit flag is set before _close, so neither the ending loop nor a late connect
        // success reports to NetCenter.
        _notifyToExit = true;
        _netCenter = null;
        _close();
    }
}
