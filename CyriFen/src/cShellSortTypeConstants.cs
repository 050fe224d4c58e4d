/*
 * Lists the values that set_SortType takes and get_SortType returns.
 */
namespace CyriFen
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("3CE669DF-A57E-43A6-A86C-CF1FD6C2DE71")]
    public enum cShellSortTypeConstants
    {
        CCLSortDate = 200,
        /// <summary>
        /// Date accuracies follow year at 250 in hex: month 251, day 252, hour 253, minute 254.
        /// </summary>
        CCLSortDateDayAccuracy = 0xfc,
        CCLSortDateHourAccuracy = 0xfd,
        CCLSortDateMinuteAccuracy = 0xfe,
        CCLSortDateMonthAccuracy = 0xfb,
        CCLSortDateYearAccuracy = 250,
        CCLSortExtraIcon = 0x12d,
        CCLSortFontIndex = 500,
        CCLSortIcon = 300,
        CCLSortIndentation = 700,
        CCLSortNumeric = 100,
        CCLSortSelected = 600,
        /// <summary>
        /// 0x66 and 0x67 are 102 and 103, just after numeric at 100.
        /// </summary>
        CCLSortString = 0x66,
        CCLSortStringNoCase = 0x67,
        CCLSortForeColor = 400,
        CCLSortBackColor = 401,
    }
}
