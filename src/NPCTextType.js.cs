//NPC文本类别
public class NPCTextType
{
    //Human文本类型
    public static string NPCTextTypeHuman = "human";

    //NPC文本类型
    public static string NPCTextTypeNPC = "npc";
}
