/*
 * Names the main app tabs and, for each kind of send flow, its steps as ints numbered from 0 in
 * declaration order; GetEnumCount gives how many steps a flow has.
 */
using System;

namespace FenneVio.Droid.Core.Helpers
{
    public class SendStepsEnum
    {
        public enum MainTabs
        {
            Home,
            Send,
            Report,
            Contact,
            Setting
        }

        /// <summary>
        /// TotalSendTabs and every Send…Tabs enum below begin with FinalConfirm = 0 and SelectTime
        /// = 1.
        /// </summary>
        public enum TotalSendTabs
        {
            FinalConfirm,
            SelectTime,
            SelectContact,
            EnterText,
            SelectNumber,
            EnterPreNumber
        }

        /// <summary>
        /// The same step name has a different value in each enum: EnterText is 3 in TotalSendTabs,
        /// 4 here and 5 in SendCityTabs, so a value must be read against its own enum.
        /// </summary>
        public enum SendPreNumberTabs
        {
            FinalConfirm,
            SelectTime,
            SelectCount,
            EnterPreNumber,
            EnterText,
            SelectNumber,
        }

        public enum SendCityTabs
        {
            FinalConfirm,
            SelectTime,
            SelectCount,
            EnterPreNumber,
            SelectGroup,
            EnterText,
            SelectNumber
        }

        public enum SendIrancellTabs
        {

            FinalConfirm,
            SelectTime,
            SelectCount,
            EnterPreNumber,
            SelectGroup,
            EnterText,
            SelectNumber
        }

        public enum SendJobsTabs
        {
            FinalConfirm,
            SelectTime,
            SelectCount,
            EnterPreNumber,
            SelectGroup,
            EnterText,
            SelectNumber
        }

        public enum SendMetropolitanAreaTabs
        {
            FinalConfirm,
            SelectTime,
            SelectCount,
            EnterPreNumber,
            SelectGroup,
            EnterText,
            SelectNumber
        }

        /// <summary>
        /// Same seven-step layout as the group-based flows, with EnterZipCode taking SelectGroup's
        /// slot at 4.
        /// </summary>
        public enum SendZipCodeTabs
        {
            FinalConfirm,
            SelectTime,
            SelectCount,
            EnterPreNumber,
            EnterZipCode,
            EnterText,
            SelectNumber
        }

        public enum SendContactTabs
        {
            FinalConfirm,
            SelectTime,
            SelectContact,
            EnterText,
            SelectNumber
        }

        public enum SendVIPTabs
        {
            FinalConfirm,
            SelectTime,
            SelectContact,
            EnterText,
            SelectNumber
        }

        public enum SendSingleTestTabs
        {
            FinalConfirm,
            SelectTime,
            EnterNumber,
            EnterText,
            SelectNumber
        }

        /// <summary>
        /// Counts names rather than distinct values, e.g. 7 for SendCityTabs and 5 for
        /// SendContactTabs; a non-enum type makes Enum.GetNames throw.
        /// </summary>
        public static int GetEnumCount(Type type)
        {
            return Enum.GetNames(type).Length;
        }
    }
}
