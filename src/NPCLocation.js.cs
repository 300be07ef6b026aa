/// <summary>
/// Six public static string keys naming NPC placements: up, down and middle on the left side, and
/// the same on the right.
/// </summary>
public class NPCLocation
{
    public static string NPCLocationLeftUp = "leftup";
    public static string NPCPositionLeftDown = "leftdown";
    public static string NPCPositionLeftMiddle = "leftmiddle";

    public static string NPCLocationRightUp = "rightup";
    public static string NPCPositionRightDown = "rightdown";
    public static string NPCPositionRightMiddle = "rightmiddle";
}
