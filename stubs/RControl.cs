// Stand-in for the type library of the remote-control ActiveX control that AxCRemoteC hosts
// (CLSID 2a515fcd-c0e9-4f38-9c77-2949514366f2). That control can't be had on this machine, so
// this file declares only the members that src/AxRControl.cs calls.
namespace RControl
{
    using System;

    public enum WHATTODO
    {
    }

    public enum MOUSEE
    {
    }

    public interface IRemoteC
    {
        int Frames { get; }
        object Picture { get; }
        bool StretchMode { get; set; }
        bool Operation { get; set; }
        string License { set; }
        bool Connecting { get; }
        bool Recording { get; }
        int ReceivedBytes { get; }
        bool PureUDP { get; set; }
        int RemoteScreenWidth { get; }
        int RemoteScreenHeight { get; }
        object DefaultPath { get; set; }
        bool SupportDropFile { get; set; }
        string InternalServer { get; set; }
        WHATTODO ReceiveAction { get; set; }

        void SendUnlockingScreen();
        void SendLockingScreen();
        void SetMessageText(object bstrMessage, int textColor);
        void ClearQueue();
        bool RetrieveFile(object bstrRemote, object bstrLocal, bool bReplace);
        bool SendFileTo(object bstrLocal, object bstrRemote, bool replaceExists);
        void StopReceivingConnection();
        void ReceiveConnection(short uPort);
        void ZeroReceivedBytes();
        void StopRecord();
        bool StartRecord(string bstrFileName);
        void SendCtrlAltDelete();
        void ZeroFrames();
        void SendCustomEvent(int lEventID, string bstrInfo);
        object GetPictureEx(short x, short y, short width, short height);
        void Break();
        void Connect(string bstrIP, short uPort, string bstrText, string bstrUserName, string bstrPassword);
    }

    public interface _IRemoteCEvents
    {
        void OnChangeResolution(int lWidth, int lHeight);
        void OnFileReceiveCancel(string bstrFileName);
        void OnFileReceiveFinish(string bstrFileName);
        void OnFileTransferCancel(string bstrFileName);
        void OnFileTransferFinish(string bstrFileName);
        void OnFileReceive(string szFileName, int lPercent, ref bool bCancel);
        void OnFileTransfer(string szFileName, int lPercent, ref bool bCancel);
        void OnReceiveCustomEvent(int lEventID, string bstrInfomation);
        void MouseEvent(int x, int y, MOUSEE mouseEvent);
        void UpdateArea(int x1, int y1, int width, int height);
        void Disconnect();
        void Connected();
    }
}
