/// <summary>
/// A guide step that adds nothing to NPCGuideStep except an empty constructor.
/// </summary>
public class ForgeEquipmentWaitOverStep : NPCGuideStep
{
    public ForgeEquipmentWaitOverStep()
    {

    }
}
