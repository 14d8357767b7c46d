namespace WELBELIX.CommonLibrary.Windows.Forms.Controls
{
    using System;
    using System.Runtime.CompilerServices;

    // Flags for the 'dwExStyle' extended list styles which affects the general appearance of the standard Windows LISTVIEW
    public enum LVS_EX
    {
        LVS_EX_GRIDLINES = 1,
        LVS_EX_SUBITEMIMAGES = 2,
        LVS_EX_CHECKBOXES = 4,
        LVS_EX_TRACKSELECT = 8,
        LVS_EX_HEADERDRAGDROP = 0x10,
        LVS_EX_FULLROWSELECT = 0x20,
        LVS_EX_ONECLICKACTIVATE = 0x40,
        LVS_EX_TWOCLICKACTIVATE = 0x80,
        LVS_EX_FLATSB = 0x100,
        LVS_EX_REGIONAL = 0x200,
        LVS_EX_INFOTIP = 0x400,
        LVS_EX_UNDERLINEHOT = 0x800,
        LVS_EX_UNDERLINECOLD = 0x1000,
        LVS_EX_MULTIWORKAREAS = 0x2000,
        LVS_EX_LABELTIP = 0x4000,
        LVS_EX_BORDERSELECT = 0x8000,
        LVS_EX_DOUBLEBUFFER = 0x10000,
        LVS_EX_HIDELABELS = 0x20000,
        LVS_EX_SINGLEROW = 0x40000,
        LVS_EX_SNAPTOGRID = 0x80000,
        LVS_EX_SIMPLESELECT = 0x100000
    }

    // Defines messages for the standard Windows LISTVIEW
    public enum LVM
    {
        LVM_FIRST = 0x1000,
        /// <summary>
        /// Both style messages are offsets from LVM_FIRST, so 0x1036 is LVM_FIRST + 0x36.
        /// </summary>
        LVM_SETEXTENDEDLISTVIEWSTYLE = 0x1036,
        LVM_GETEXTENDEDLISTVIEWSTYLE = 0x1037
    }
}
