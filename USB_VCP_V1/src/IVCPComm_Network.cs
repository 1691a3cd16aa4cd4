using System.Collections.Generic;

namespace USB_VCP_V1
{
    /// <summary>
    /// VCPComm_Manager 에 붙는 옵션 통신 개체
    /// </summary>
    public interface IVCPComm_Base
    {
        void StorageReset();
    }

    /// <summary>
    /// 네트워크 옵션 (EtherCAT 등)
    /// </summary>
    public interface IVCPComm_Network : IVCPComm_Base
    {
        string NETWORK_NAME { get; }
        string NETWORK_TYPE { get; }
        bool NetworkBusy { get; }
        bool CheckFeatures();
        Dictionary<string, string> LoadNetworkInfo(bool bRefreshData);
        ModelDescCompare GetModelComparator();
        bool LoadModelDescription(ModelDescription modeldesc);
        void InitializeReadStatus();
        void ReadStatus();
    }
}
