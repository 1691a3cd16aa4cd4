namespace USB_VCP_V1
{
    /// <summary>
    /// 메인 창의 문서로 열리는 서브 폼
    /// </summary>
    public interface ISubForm
    {
        void StartInitialLoading();
        void CyclicUpdateViewData();
    }
}
