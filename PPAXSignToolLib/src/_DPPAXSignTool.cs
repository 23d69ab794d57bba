#pragma warning disable 1591

namespace PPAXSignToolLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The signature pad control's dispatch interface. Its Guid is IDispatch's, so the cast of
    /// the control reaches it through IDispatch and each call goes out by its DispId.
    /// </summary>
    [ComImport]
    [Guid("00020400-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DPPAXSignTool
    {
        [DispId(-552)]
        void AboutBox();

        [DispId(1)]
        int SetCanvasSize(uint ulCanvasWidth, uint ulCanvasHeight);

        [DispId(2)]
        int SetPenColor(uint ulR, uint ulG, uint ulB);

        [DispId(3)]
        int SetPenWidth(uint ulWidth);

        [DispId(4)]
        int SetPenID(uint ulPenID);

        [DispId(5)]
        int SaveToFile();

        [DispId(6)]
        int Clear();

        [DispId(7)]
        string InkBase64Encode(uint ulFormat);

        [DispId(8)]
        void InkBase64EncodeFree(string bstrMem);

        [DispId(9)]
        int GetInkPointData(int lIndex, int lGetInkDataType);

        [DispId(10)]
        int GetInkPointSize();

        [DispId(11)]
        bool GetProtectValidStatus();

        [DispId(12)]
        int SetSaveImgClip(int bClipBlank, uint ulClipBlankMargin);

        [DispId(13)]
        string GetInkPointTime(int lIndex);

        [DispId(14)]
        void FreeInkPointTime(string bstrMem);
    }

    /// <summary>The control's event dispinterface; the wrapper declares no handlers.</summary>
    [ComImport]
    [Guid("881e03d8-933a-4791-af47-8c92832fdfb7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DPPAXSignToolEvents
    {
    }

    /// <summary>The event interface joined to its provider, as a type-library import joins them.</summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_DPPAXSignToolEvents), typeof(_DPPAXSignToolEvents_EventProvider))]
    public interface _DPPAXSignToolEvents_Event
    {
    }

    internal sealed partial class _DPPAXSignToolEvents_EventProvider
    {
#pragma warning disable 465
        /// <summary>Unadvises every sink helper and releases the connection point.</summary>
        public void Finalize()
#pragma warning restore 465
        {
            if (m_ConnectionPoint == null)
            {
                return;
            }
            try
            {
                foreach (_DPPAXSignToolEvents_SinkHelper helper in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
            }
            catch (System.Exception)
            {
            }
            m_ConnectionPoint = null;
        }
    }

    /// <summary>The sink advised on the connection point, holding its cookie.</summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class _DPPAXSignToolEvents_SinkHelper : _DPPAXSignToolEvents
    {
        public int m_dwCookie;
    }
}
#pragma warning restore 1591
