/*
 * Serves display strings for one business type on a trade page. Four part lists are loaded lazily
 * from IniOperate.GetPagePartList on first access and kept for the life of the instance, all keyed
 * by the bizType fixed in the constructor. Most string properties look up a named entry in the
 * cached EntrustBase list through IniOperate.GetContentStr on every read, so reading any of them
 * first forces that list to load. CancelOrder instead calls IniOperate.GetDisplaySetting directly
 * each time.
 */
using System;
using System.Collections.Generic;
using HSUCF.Tools;
using HSUCF.WPF.Core;
using COM.Model;

namespace COM.XmlOperate
{
    public class XMLCacheList
    {
        /// <summary>
        /// Null until the matching property is first read.
        /// </summary>
        private List<Tuple<string, string>> _lstEntrustBase;

        private List<Tuple<string, string>> _lstT2Return;

        private List<Tuple<string, string>> _lstSpanQueryBase;

        private List<Tuple<string, string>> _lstTipBase;

        /// <summary>
        /// Fixed at construction; every lookup in this instance uses it, so one instance serves
        /// exactly one business type.
        /// </summary>
        private enumBizType bizType;

        public XMLCacheList(enumBizType tradeType)
        {
            this.bizType = tradeType;
        }

        public List<Tuple<string, string>> LstEntrustBase
        {
            get
            {
                // The null check is the only cache guard: if GetPagePartList returns null, the
                // next read calls it again rather than caching the miss.
                if (this._lstEntrustBase == null)
                {
                    this._lstEntrustBase = IniOperate.GetPagePartList(bizType, "EntrustBase");
                }
                return this._lstEntrustBase;
            }
        }

        public List<Tuple<string, string>> LstT2Return
        {
            get
            {
                if (this._lstT2Return == null)
                {
                    this._lstT2Return = IniOperate.GetPagePartList(bizType, "T2Return");
                }
                return this._lstT2Return;
            }
        }

        public List<Tuple<string, string>> LstSpanQueryBase
        {
            get
            {
                if (this._lstSpanQueryBase == null)
                {
                    this._lstSpanQueryBase = IniOperate.GetPagePartList(bizType, "SpanQueryBase");
                }
                return this._lstSpanQueryBase;
            }
        }

        public List<Tuple<string, string>> LstTipBase
        {
            get
            {
                if (this._lstTipBase == null)
                {
                    this._lstTipBase = IniOperate.GetPagePartList(bizType, "TipBase");
                }
                return this._lstTipBase;
            }
        }   

        /// <summary>
        /// Not cached: each read calls IniOperate.GetDisplaySetting afresh with the CancelApply and
        /// BtnSubmit names, independent of the four lists above.
        /// </summary>
        public string CancelOrder
        {
            get
            {
                return IniOperate.GetDisplaySetting("CancelApply","BtnSubmit",bizType);
            }
        }

        /// <summary>
        /// Like the properties below, this resolves a key against LstEntrustBase on each read; only
        /// the list is cached, not the resulting string.
        /// </summary>
        public string SelectAll
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase,"SelectAll");
            }
        }

        public string ReverseSelect
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase,"ReverseSelect");
            }
        }

        public string ClearSelect
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase,"ClearSelect");
            }
        }

        public string CancelBuy
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase,"CancelBuy");
            }
        }

        public string CancelSell
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase,"CancelSell");
            }
        }

        public string CancelAll
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase,"CancelAll");
            }
        }

        public string Delete
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase,"Delete");
            }
        }

        public string DeleteAll
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase,"DeleteAll");
            }
        }

        public string SubmitOrder
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase,"SubmitOrder");
            }
        }

        public string SubmitAllOrder
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase,"SubmitAllOrder");
            }
        }

        /// <summary>
        /// The two MTMax keys use the same EntrustBase lookup as the captions above.
        /// </summary>
        public string SellAmountMTMax
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase, "SellAmountMTMax");
            }
        }

        public string BuyAmountMTMax
        {
            get
            {
                return IniOperate.GetContentStr(LstEntrustBase, "BuyAmountMTMax");
            }
        }
    }
}
