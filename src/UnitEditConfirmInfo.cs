/*
 * Fills one unit's stat panel with its five stats, special skill name, passive skill labels and
 * helper icon. Passive labels are filled in order with the skills that exist. The remaining labels
 * up to the unit's ability_num show empty-slot text, and any labels beyond that are hidden.
 * ReceiveLinkPrefab supplies the unit gadget and helper icon from linked objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitEditConfirmInfo : DWLib.CMNBehaviour
{
    [DisplayNameAttribute("HP")]
    [UnityEngine.SerializeField]
    GroupLabel m_GroupHp;

    [DisplayNameAttribute("STR")]
    [UnityEngine.SerializeField]
    GroupLabel m_GroupStr;

    [UnityEngine.SerializeField]
    [DisplayNameAttribute("AGI")]
    GroupLabel m_GroupAgi;

    [DisplayNameAttribute("VIT")]
    [UnityEngine.SerializeField]
    GroupLabel m_GroupVit;

    [DisplayNameAttribute("DEX")]
    [UnityEngine.SerializeField]
    GroupLabel m_GroupDex;

    [DisplayNameAttribute("必殺技")]
    [UnityEngine.SerializeField]
    GroupLabel m_GroupSpecialSkill;

    [DisplayNameAttribute("スキル")]
    [UnityEngine.SerializeField]
    GroupLabel[] m_GroupSkills;

    /// <summary>
    /// Assigned by ReceiveLinkPrefab; SetData skips it while it is null.
    /// </summary>
    UnitGadget m_UnitGadget;
    GameObject m_HelperIcon;

    public void SetData(Cosmicball.UnitData data)
    {
        if (data == null)
        {
            return;
        }
        GroupLabelExtension.SafeSetData(m_GroupHp, Cosmicball.UnitData.HEADER_HP, data.hp);
        GroupLabelExtension.SafeSetData(m_GroupStr, Cosmicball.UnitData.HEADER_STR, data.str);
        GroupLabelExtension.SafeSetData(m_GroupAgi, Cosmicball.UnitData.HEADER_AGI, data.agi);
        GroupLabelExtension.SafeSetData(m_GroupVit, Cosmicball.UnitData.HEADER_VIT, data.vit);
        GroupLabelExtension.SafeSetData(m_GroupDex, Cosmicball.UnitData.HEADER_DEX, data.dex);
        if (m_UnitGadget != null)
        {
            m_UnitGadget.SetData(data, null, null, false);
        }
        Cosmicball.SkillSlotData specialActiveSkillSlot = data.GetSpecialActiveSkillSlot();
        List<Cosmicball.SkillSlotData> passiveSkillSlotList = data.GetPassiveSkillSlotList();
        // Placeholder shown for an empty special or passive slot.
        string emptySlotText = DWLib.TextData.GetText("ClubHouse", 30313);
        if (specialActiveSkillSlot != null && specialActiveSkillSlot.skill != null)
        {
            GroupLabelExtension.SafeSetData(m_GroupSpecialSkill, specialActiveSkillSlot.skill.name, string.Empty);
        }
        else
        {
            GroupLabelExtension.SafeSetData(m_GroupSpecialSkill, emptySlotText, string.Empty);
        }
        if (m_GroupSkills != null)
        {
            // Advances only for slots that hold a skill, so empty or null slots do not leave gaps
            // between names.
            int labelIndex = 0;
            if (passiveSkillSlotList != null)
            {
                foreach (Cosmicball.SkillSlotData skillSlotData in passiveSkillSlotList)
                {
                    if (skillSlotData != null && skillSlotData.skill != null)
                    {
                        m_GroupSkills[labelIndex].Enable();
                        GroupLabelExtension.SafeSetData(m_GroupSkills[labelIndex], skillSlotData.skill.name, string.Empty);
                        labelIndex++;
                    }
                    // Stops once every label is used; any further skills are not shown.
                    if (labelIndex >= m_GroupSkills.Length)
                    {
                        break;
                    }
                }
            }
            // Continues from the first unused label. For example, with 5 labels, 2 skills and
            // ability_num 4, labels 0-1 show names, 2-3 show empty text and 4 is disabled.
            for (; labelIndex < m_GroupSkills.Length; labelIndex++)
            {
                if (labelIndex < data.ability_num)
                {
                    m_GroupSkills[labelIndex].Enable();
                    GroupLabelExtension.SafeSetData(m_GroupSkills[labelIndex], emptySlotText, string.Empty);
                }
                else
                {
                    m_GroupSkills[labelIndex].Disable();
                }
            }
        }
        // Shows the helper icon only for helper units.
        GameObjectExtension.SafeActive(m_HelperIcon, data.IsHelper);
    }

    public void ReceiveLinkPrefab(LinkPrefab.SendParam param)
    {
        // A name match for UnitGadget is checked first; otherwise an object named HelperIcon is
        // kept as the icon.
        if (param.SetComponentToObjectWithNameCheck(ref m_UnitGadget, "UnitGadget", true))
        {
        }
        else if (param.gmo.name == "HelperIcon")
        {
            m_HelperIcon = param.gmo;
        }
    }
}
