/*
 * Holds one guild event record: a date string, an index that selects the event's text template,
 * and a list of string parameters.
 */
namespace UILogic
{
    using System;
    using System.Collections.Generic;

    public class GuildEventData
    {
        private List<string> mParamList = new List<string>();

        public string Date { get; set; }

        public uint Index { get; set; }

        public List<string> ParamList
        {
            get
            {
                return this.mParamList;
            }
        }
    }
}
