/*
 * Brings the equipment window to its weapon tab. If the window is already showing weapons, the
 * step completes; otherwise the gesture goes on the weapon tab button.
 */
using FairyGUI;
using EquipmentForgeUI;
using EducationUI;

public class SelectWeaponTabStep : NPCGuideStep
{
    public SelectWeaponTabStep()
    {

    }

    public override void StepProcess()
    {
        base.StepProcess();

        BattlePrepareEquipWindow window = GetTopWindow() as BattlePrepareEquipWindow;
        // Completing instead of ending lets the guide move on to its next step.
        if (window.mainNode.type == EquipmentType.Weapon)
        {
            StepComplete();
            return;
        }

        GButton weaponTapButton = window.mainNode.tabNode.weaponTap;
        if (weaponTapButton == null)
        {
            StepEnd();
            return;
        }
        SetGestures(weaponTapButton, weaponTapButton);
    }
}
