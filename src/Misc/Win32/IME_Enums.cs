// ReSharper disable InconsistentNaming

namespace Misc.Win32
{
    // Enums.cs
    // http://msdn.microsoft.com/library/default.asp?url=/library/en-us/intl/input_method_editor.asp

    internal enum IME_IMN : uint
    {
        /// <summary>
        /// Values sent in wParam of WM_IME_NOTIFY; they must match the Win32 numbers.
        /// </summary>
        IMN_CLOSESTATUSWINDOW       =0x0001,
        IMN_OPENSTATUSWINDOW        =0x0002,
        IMN_CHANGECANDIDATE         =0x0003,
        IMN_CLOSECANDIDATE          =0x0004,
        IMN_OPENCANDIDATE           =0x0005,
        IMN_SETCONVERSIONMODE       =0x0006,
        IMN_SETSENTENCEMODE         =0x0007,
        IMN_SETOPENSTATUS           =0x0008,
        IMN_SETCANDIDATEPOS         =0x0009,
        IMN_SETCOMPOSITIONFONT      =0x000A,
        IMN_SETCOMPOSITIONWINDOW    =0x000B,
        IMN_SETSTATUSWINDOWPOS      =0x000C,
        IMN_GUIDELINE               =0x000D,
        IMN_PRIVATE                 =0x000E
    }

    // ISC dwIndex values for WM_IME_SETCONTEXT.
    // Show or hide the IME windows. If an application wants to process WM_IME_SETCONTEXT without 
    // having the IME window drawn by system, then the application can remove the corresponding bit.
    // NOTE:  The IME context window is the parent of the IME UI and the other IME floating windows.
    // You do not need to handle any of the IME floating windows with the IME context window.
    internal enum IME_ISC : uint
    {
        ISC_SHOWUICANDIDATEWINDOW		= 0x00000001,
        ISC_SHOWUICOMPOSITIONWINDOW		= 0x80000000,
        ISC_SHOWUIGUIDELINE				= 0x40000000,
        ISC_SHOWUIALLCANDIDATEWINDOW	= 0x0000000F,
        /// <summary>
        /// Combines composition 0x80000000, guideline 0x40000000 and all four candidate bits 0xF.
        /// </summary>
        ISC_SHOWUIALL					= 0xC000000F,

        // special for set context processing by levels...
        ISC_SHOWUICANDIDATEWINDOW_1		= 0x0000001E,
        /// <summary>
        /// Each level shifts the four candidate bits left by one more: 0xF&lt;&lt;1 is 0x1E,
        /// &lt;&lt;2 is 0x3C, &lt;&lt;3 is 0x78.
        /// </summary>
        ISC_SHOWUICANDIDATEWINDOW_2		= 0x0000003C,
        ISC_SHOWUICANDIDATEWINDOW_3		= 0x00000078,
    }
}
