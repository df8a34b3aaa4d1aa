/*
 * Backs a ten-question risk survey dialog. It reads a questionnaire response whose titles and
 * options arrive in order, pre-selects the options whose CfmStCd is "057602", and on confirmation
 * turns the current answers into a RequestA0052IQ02. Titles are identified only by their position
 * i. Positions 0–4 and 6–9 are single-choice answers held as option ID strings in
 * Question1–Question5 and Question7–Question10, while position 5 is a multi-choice title held in
 * the Question61–Question63 checkboxes. Option IDs are built from the option's index plus a fixed
 * per-title offset, so the code depends on the response's option order and numbering. Confirm sets
 * the window's DialogResult, and Close simply closes the window.
 */
using Velritor.Plugin.Foreign.Bll;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0052IQ02;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0052IQ01;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class CustomSurveyViewModel : BaseViewModel
    {
        Bll.CashFlowBiz cashFlowBiz = new Bll.CashFlowBiz();
        /// <summary>
        /// Starts as an empty response and is replaced only when the constructor receives a
        /// non-null one; OnConfirmAction iterates its TtlInfGRP.
        /// </summary>
        private ResponseA0052IQ01 responseA0052IQ01 = new ResponseA0052IQ01();
        /// <summary>
        /// 问卷题目及选项
        /// </summary>
        public ResponseA0052IQ01 SurveyInfo => responseA0052IQ01;

        /// <summary>
        /// Default answer: the first option ID of title 0. The constructor overwrites it when an
        /// option of that title carries the flag code.
        /// </summary>
        private string question1 = "I000000001";
        public string Question1
        {
            get => question1;
            set => Set(() => Question1, ref question1, value);
        }
        /// <summary>
        /// Each default below is the first option ID of its title, built from the same per-title
        /// offsets the constructor adds to the option index: 5, 9, 11, 13, 19, 22, 26 and 30.
        /// </summary>
        private string question2 = "I000000005";
        public string Question2
        {
            get => question2;
            set => Set(() => Question2, ref question2, value);
        }
        private string question3 = "I000000009";
        public string Question3
        {
            get => question3;
            set => Set(() => Question3, ref question3, value);
        }
        private string question4 = "I000000011";
        public string Question4
        {
            get => question4;
            set => Set(() => Question4, ref question4, value);
        }
        private string question5 = "I000000013";
        public string Question5
        {
            get => question5;
            set => Set(() => Question5, ref question5, value);
        }
        /// <summary>
        /// Checkbox states for title 5; OnConfirmAction maps them to option IDs I000000016,
        /// I000000017 and I000000018.
        /// </summary>
        private bool question61;
        public bool Question61
        {
            get => question61;
            set => Set(() => Question61, ref question61, value);
        }
        private bool question62;
        public bool Question62
        {
            get => question62;
            set => Set(() => Question62, ref question62, value);
        }
        private bool question63;
        public bool Question63
        {
            get => question63;
            set => Set(() => Question63, ref question63, value);
        }

        private string question7 = "I000000019";

        public string Question7
        {
            get => question7;
            set => Set(() => Question7, ref question7, value);
        }
        private string question8 = "I000000022";

        public string Question8
        {
            get => question8;
            set => Set(() => Question8, ref question8, value);
        }
        private string question9 = "I000000026";

        public string Question9
        {
            get => question9;
            set => Set(() => Question9, ref question9, value);
        }
        private string question10 = "I000000030";

        public string Question10
        {
            get => question10;
            set => Set(() => Question10, ref question10, value);
        }
        /// <summary>
        /// Rebuilt on every confirm and read from outside the view model; it stays an empty request
        /// until confirm runs.
        /// </summary>
        public RequestA0052IQ02 RequestA0052IQ02 = new RequestA0052IQ02();
        /// <summary>
        /// A null response, or one with no titles, keeps all the defaults. Otherwise i counts
        /// titles and j counts options within the current title, and the first option flagged with
        /// "057602" decides that title's answer.
        /// </summary>
        public CustomSurveyViewModel(ResponseA0052IQ01 response)
        {
            if (response != null)
            {
                responseA0052IQ01 = response;
                if (responseA0052IQ01.TtlInfGRP != null && responseA0052IQ01.TtlInfGRP.Count > 0)
                {
                    int i = 0;
                    foreach (Allemex.Communication.VO.P8.A0052IQ01.TtlInfGRP ttlInf in responseA0052IQ01.TtlInfGRP)
                    {
                        List<Allemex.Communication.VO.P8.A0052IQ01.OptInfGRP> OptInfGRP = ttlInf.OptInfGRP;
                        if (OptInfGRP != null && OptInfGRP.Count > 0)
                        {
                            int j = 0;
                            foreach (Allemex.Communication.VO.P8.A0052IQ01.OptInfGRP optInf in OptInfGRP)
                            {
                                // The option ID is the prefix plus (j + offset). For example, if
                                // the flagged option in title 1 is at j = 2, the ID is "I00000000"
                                // + "7" = "I000000007". The break stops at the first flagged
                                // option, so later flagged options in the same title are ignored.
                                if (i == 0 && optInf.CfmStCd == "057602")
                                {
                                    Question1 = "I00000000" + (j + 1).ToString();
                                    break;
                                }
                                if (i == 1 && optInf.CfmStCd == "057602")
                                {
                                    Question2 = "I00000000" + (j + 5).ToString();
                                    break;
                                }
                                if (i == 2 && optInf.CfmStCd == "057602")
                                {
                                    // The shorter prefix for j ≥ 1 keeps the ID at ten characters
                                    // once the number has two digits: j = 1 gives "I0000000" +
                                    // "10" = "I000000010".
                                    if (j == 0)
                                    {
                                        Question3 = "I00000000" + (j + 9).ToString();
                                    }
                                    else
                                    {
                                        Question3 = "I0000000" + (j + 9).ToString();
                                    }
                                    break;
                                }
                                if (i == 3 && optInf.CfmStCd == "057602")
                                {
                                    Question4 = "I0000000" + (j + 11).ToString();
                                    break;
                                }
                                if (i == 4 && optInf.CfmStCd == "057602")
                                {
                                    Question5 = "I0000000" + (j + 13).ToString();
                                    break;
                                }
                                // Title 5 has no break, so each of its first three options sets
                                // its checkbox to whether that option is flagged; any later
                                // options are ignored.
                                if (i == 5)
                                {
                                    if (j == 0)
                                    {
                                        Question61 = optInf.CfmStCd == "057602";
                                    }
                                    else if (j == 1)
                                    {
                                        Question62 = optInf.CfmStCd == "057602";
                                    }
                                    else if (j == 2)
                                    {
                                        Question63 = optInf.CfmStCd == "057602";
                                    }
                                }
                                else
                                {
                                    // The else keeps titles 6–9 out of the title 5 branch. Titles
                                    // past index 9 match no branch and keep no answer.
                                    if (i == 6 && optInf.CfmStCd == "057602")
                                    {
                                        Question7 = "I0000000" + (j + 19).ToString();
                                        break;
                                    }
                                    if (i == 7 && optInf.CfmStCd == "057602")
                                    {
                                        Question8 = "I0000000" + (j + 22).ToString();
                                        break;
                                    }
                                    if (i == 8 && optInf.CfmStCd == "057602")
                                    {
                                        Question9 = "I0000000" + (j + 26).ToString();
                                        break;
                                    }
                                    if (i == 9 && optInf.CfmStCd == "057602")
                                    {
                                        Question10 = "I0000000" + (j + 30).ToString();
                                        break;
                                    }
                                }
                                j++;
                            }
                        }
                        i++;
                    }
                }
            }
        }
        private ICommand confirmCommand;
        public ICommand ConfirmCommand
        {
            // The command is created on first read and reused after that.
            get { return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmAction)); }
        }
        private ICommand closeCommand;
        public ICommand CloseCommand
        {
            get { return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction)); }
        }

        /// <summary>
        /// Builds the request from the current answers, then accepts the dialog. It walks the
        /// response titles in the same position order the constructor used, so each switch index
        /// must line up with its Question property.
        /// </summary>
        private void OnConfirmAction()
        {
            // The header carries the current company ID, the current user's EntpOprId, fixed query
            // and channel codes, and the current local time formatted as "yyyyMMdd HH:mm".
            RequestA0052IQ02 = new RequestA0052IQ02()
            {
                CstID = Environments.Instance.CurCompany.CompanyId,
                QrSrchID = "CN000202000000000001",
                RskEvalChnlCd = "17",
                RskEvltEmpID = Environments.Instance.CurUser.EntpOprId,
                RskEvltDt = DateTime.Now.ToString("yyyyMMdd HH:mm")
            };
            List<Allemex.Communication.VO.P8.A0052IQ02.TtlInfGRP> TtlInfGRP = new List<Allemex.Communication.VO.P8.A0052IQ02.TtlInfGRP>();
            int i = 0;
            foreach (Allemex.Communication.VO.P8.A0052IQ01.TtlInfGRP ttlInf in responseA0052IQ01.TtlInfGRP)
            {
                // Title fields are copied unchanged from the survey response; only the options
                // list is rebuilt.
                Allemex.Communication.VO.P8.A0052IQ02.TtlInfGRP ttlinfGrp = new Allemex.Communication.VO.P8.A0052IQ02.TtlInfGRP()
                {
                    RskEvalTtlID = ttlInf.RskEvalTtlID,
                    RskEvalTtlTtl = ttlInf.RskEvalTtlTtl,
                    RskEvalSelTpCd = ttlInf.RskEvalSelTpCd,
                    RskEvalTtlSeqNo = ttlInf.RskEvalTtlSeqNo,
                    SelIdxWgtVal = ttlInf.SelIdxWgtVal
                };
                List<Allemex.Communication.VO.P8.A0052IQ02.OptInfGRP> optInfgrp = new List<Allemex.Communication.VO.P8.A0052IQ02.OptInfGRP>();
                Allemex.Communication.VO.P8.A0052IQ02.OptInfGRP optinf = new Allemex.Communication.VO.P8.A0052IQ02.OptInfGRP();
                ttlinfGrp.OptInfGRP = new List<Allemex.Communication.VO.P8.A0052IQ02.OptInfGRP>();
                // For single-choice titles the switch only sets the option ID; the content and
                // weight are filled in after the switch.
                switch (i)
                {
                    case 0:
                        optinf.RskEvalOptID = Question1;
                        break;
                    case 1:
                        optinf.RskEvalOptID = Question2;
                        break;
                    case 2:
                        optinf.RskEvalOptID = Question3;
                        break;
                    case 3:
                        optinf.RskEvalOptID = Question4;
                        break;
                    case 4:
                        optinf.RskEvalOptID = Question5;
                        break;
                    // For this multi-choice title, each checked box adds one option with its fixed
                    // ID and copies content and weight from the response option with that ID,
                    // which must be present in the title. The first box reuses optinf; the others
                    // create new objects so the entries do not share one instance. If no box is
                    // checked, the title is sent with an empty options list.
                    case 5:
                        List<Allemex.Communication.VO.P8.A0052IQ01.OptInfGRP> OptInfGRP = ttlInf.OptInfGRP;
                        if (Question61)
                        {
                            Allemex.Communication.VO.P8.A0052IQ01.OptInfGRP optInf = OptInfGRP.FirstOrDefault(n => n.RskEvalOptID == "I000000016");
                            optinf.RskEvalOptCntnt = optInf.RskEvalOptCntnt;
                            optinf.CpctyIdxWghtVal = optInf.CpctyIdxWghtVal;
                            optinf.RskEvalOptID = "I000000016";
                            optInfgrp.Add(optinf);
                        }
                        if (Question62)
                        {
                            Allemex.Communication.VO.P8.A0052IQ01.OptInfGRP optInf = OptInfGRP.FirstOrDefault(n => n.RskEvalOptID == "I000000017");
                            Allemex.Communication.VO.P8.A0052IQ02.OptInfGRP optinfNew = new Allemex.Communication.VO.P8.A0052IQ02.OptInfGRP();
                            optinfNew.RskEvalOptCntnt = optInf.RskEvalOptCntnt;
                            optinfNew.CpctyIdxWghtVal = optInf.CpctyIdxWghtVal;
                            optinfNew.RskEvalOptID = "I000000017";
                            optInfgrp.Add(optinfNew);
                        }
                        if (Question63)
                        {
                            Allemex.Communication.VO.P8.A0052IQ01.OptInfGRP optInf = OptInfGRP.FirstOrDefault(n => n.RskEvalOptID == "I000000018");
                            Allemex.Communication.VO.P8.A0052IQ02.OptInfGRP optinfNew = new Allemex.Communication.VO.P8.A0052IQ02.OptInfGRP();
                            optinfNew.RskEvalOptCntnt = optInf.RskEvalOptCntnt;
                            optinfNew.CpctyIdxWghtVal = optInf.CpctyIdxWghtVal;
                            optinfNew.RskEvalOptID = "I000000018";
                            optInfgrp.Add(optinfNew);
                        }
                        ttlinfGrp.OptInfGRP = optInfgrp;
                        // Title 5 is added here because the common path below skips i == 5; this
                        // keeps the title from being added twice.
                        TtlInfGRP.Add(ttlinfGrp);
                        break;
                    case 6:
                        optinf.RskEvalOptID = Question7;
                        break;
                    case 7:
                        optinf.RskEvalOptID = Question8;
                        break;
                    case 8:
                        optinf.RskEvalOptID = Question9;
                        break;
                    case 9:
                        optinf.RskEvalOptID = Question10;
                        break;
                }
                // Looks up the chosen ID among this title's options. The ID must match one of
                // them, because the content and weight are read from that match.
                if (i != 5)
                {
                    Allemex.Communication.VO.P8.A0052IQ01.OptInfGRP optInf = ttlInf.OptInfGRP.FirstOrDefault(n => n.RskEvalOptID == optinf.RskEvalOptID);
                    optinf.RskEvalOptCntnt = optInf.RskEvalOptCntnt;
                    optinf.CpctyIdxWghtVal = optInf.CpctyIdxWghtVal;
                    optInfgrp.Add(optinf);
                    ttlinfGrp.OptInfGRP = optInfgrp;
                    TtlInfGRP.Add(ttlinfGrp);
                }

                i++;
            }
            RequestA0052IQ02.TtlInfGRP = TtlInfGRP;

            // Set only after the request is complete, so the answers are in place when the window
            // reports acceptance.
            Window.DialogResult = true;
        }
        /// <summary>
        /// 关闭动作
        /// </summary>
        private void OnCloseAction()
        {
            // Does nothing when no window is attached.
            if (Window != null)
            {
                Window.Close();
            }
        }
    }
}
