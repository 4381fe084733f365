/*
 * Groups one load's working state: a current header record and a header list, several typed record
 * lists, a list of Prediction_Output results and six int counters. The constructor creates every
 * list, so callers can Add at once without null checks. Clear empties the detail lists for reuse,
 * while Dispose, which the finalizer also reaches, empties all of them. Neither resets the
 * counters.
 */
using System;
using System.Collections.Generic;

using clsReference;

namespace Torvero.BizSamLoad
{
    public class clsLayout:IDisposable
    {
        /// <summary>
        /// Set by Dispose so that the finalizer skips a second clearing once Dispose has already
        /// run.
        /// </summary>
        private bool isDispose;

        public clsZChung cZChung;
        public clsZChungList cZChungList;

        public clsZMyung cZMyung;
        public clsZMyungList cZMyungList;

        public clsZJinList cZJinList;
        public clsZSangList cZSangList;
        public clsZChubangList cZChubangList;
        public clsZSpecialList cZSpecialList;
        public clsZChungGanho cZChungGanho;
        public clsZChungGanhoList cZChungGanhoList;
        public clsZDJinList cZDJinList;
        public List<Prediction_Output> outputs;
        public int iSamRevisionGunsu;
        public int iSamCautionGunsu;
        public int iOmissionGunsu;
        public int iPossibleGunsu;
        public int iRevisionGunsu;
        public int iCautionGunsu;

        /// <summary>
        /// Creates every list plus cZChung and cZChungGanho, and starts all six counters at zero.
        /// </summary>
        public clsLayout()
        {
            cZChung = new clsZChung();
            cZChungList = new clsZChungList();

            cZMyungList = new clsZMyungList();

            cZSangList = new clsZSangList();
            cZJinList = new clsZJinList();
            cZChubangList = new clsZChubangList();
            cZSpecialList = new clsZSpecialList();
            cZChungGanho = new clsZChungGanho();
            cZChungGanhoList = new clsZChungGanhoList();
            cZDJinList = new clsZDJinList();

            outputs = new List<Prediction_Output>();
            
            iSamRevisionGunsu = 0;
            iSamCautionGunsu = 0;
            iOmissionGunsu = 0;
            iPossibleGunsu = 0;
            iRevisionGunsu = 0;
            iCautionGunsu = 0;
        }

        ~clsLayout()
        {
            if (!isDispose)
            {
                this.Dispose();
            }
        }

        /// <summary>
        /// Empties all eight record lists and outputs; the list objects stay usable afterwards, and
        /// the counters keep their values.
        /// </summary>
        public void Dispose()
        {
            isDispose = true;
            cZChungList.Clear();
            cZSpecialList.Clear();
            cZChubangList.Clear();
            cZSangList.Clear();
            cZJinList.Clear();
            cZMyungList.Clear();
            cZChungGanhoList.Clear();
            cZDJinList.Clear();
            outputs.Clear();
        }

        /// <summary>
        /// Unlike Dispose, this leaves cZChungList and outputs intact, so header rows and results
        /// gathered so far survive.
        /// </summary>
        public void Clear()
        {
            cZSpecialList.Clear();
            cZChubangList.Clear();
            cZSangList.Clear();
            cZJinList.Clear();
            cZMyungList.Clear();
            cZChungGanhoList.Clear();
            cZDJinList.Clear();
        }
    }
}
