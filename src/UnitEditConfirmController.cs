/*
 * Shows a confirmation dialog comparing a unit's stats before and after an edit, with a message
 * that depends on whether the edited unit has a team. ReceiveLinkPrefab assigns the two stat
 * panels and labels the buttons. SetData fills the panels and message. Decide reports 1 and Cancel
 * reports 0 through ButtonFunction, and both then close the dialog.
 */
using UnityEngine;
using System;
using Cosmicball;

public class UnitEditConfirmController : AppWindowBase
{
    [UnityEngine.SerializeField]
    [DisplayNameAttribute("メッセージ部分")]
    CMNUILabel m_MessageLabel;

    UnitEditConfirmInfo m_BeforeUnit;
    UnitEditConfirmInfo m_AfterUnit;

    /// <summary>
    /// Called with 1 on decide and 0 on cancel; callers can only set it.
    /// </summary>
    public System.Action<int> ButtonFunction
    {
        private get;
        set;
    }

    public new void Awake()
    {
        base.Awake();
        // Half-transparent black backdrop behind the dialog.
        BackGround = AppUtil.CreateBackGround(new UnityEngine.Color(0f, 0f, 0f, 0.5f), null);
    }

    public void SetData(UnitData before, UnitData after)
    {
        if (before == null || after == null)
        {
            return;
        }
        // The panels are filled only once ReceiveLinkPrefab has linked them; the message is set
        // either way.
        if (m_BeforeUnit != null)
        {
            m_BeforeUnit.SetData(before);
            m_AfterUnit.SetData(after);
        }
        if (after.team_id > 0)
        {
            // The team name is a header entry plus the entry offset by team_id. For example,
            // team_id 3 reads entry 301003.
            string teamName = DWLib.TextData.GetText("Param", 301000) + DWLib.TextData.GetText("Param", 301000 + after.team_id);
            UILabelExtension.SafeText(m_MessageLabel, CMNUtil.StrFormat(DWLib.TextData.GetText("ClubHouse", 31103), new string[]{ teamName }));
        }
        else
        {
            UILabelExtension.SafeText(m_MessageLabel, DWLib.TextData.GetText("ClubHouse", 31102));
        }
    }

    public new void ReceiveLinkPrefab(LinkPrefab.SendParam param)
    {
        CmnButton button = null;
        // Because of else-if, one linked object assigns at most one panel.
        if (param.SetComponentToObjectWithNameCheck(ref m_AfterUnit, "AfterUnit", true))
        {
        }
        else if (param.SetComponentToObjectWithNameCheck(ref m_BeforeUnit, "BeforeUnit", true))
        {
        }
        if (param.SetComponentToObjectWithNameCheck(ref button, "ButtonDecide", true))
        {
            button.Text = DWLib.TextData.GetText("System", 10101);
        }
        else if (param.SetComponentToObjectWithNameCheck(ref button, "ButtonCancel", true))
        {
            button.Text = DWLib.TextData.GetText("System", 10102);
        }
    }

    public new void OnClickButtonDecide()
    {
        if (ButtonFunction != null)
        {
            ButtonFunction(1);
        }
        Close(false);
    }

    public new void OnClickButtonCancel()
    {
        if (ButtonFunction != null)
        {
            ButtonFunction(0);
        }
        Close(false);
    }
}
