/*
 * Checks that EduTabButton.CreateInstance throws InvalidCastException before
 * EducationUIBinder.BindAll, and that afterward package items come back as their bound classes
 * with children and state set.
 */
using EducationUI;
using FairyGUI;
using Xunit;

public class MainScreenTests
{
    [Fact]
    public void BindAllMakesTheItemsTheirClasses()
    {
        UIPackage.AddPackage("UI/EducationUI");
        // Clearing the factory first keeps bindings from earlier tests in the same process from
        // hiding the failure.
        UIObjectFactory.Clear();
        Assert.Throws<InvalidCastException>(() => EduTabButton.CreateInstance());

        EducationUIBinder.BindAll();

        Assert.NotNull(EduTabButton.CreateInstance().redPoint);
        Assert.NotNull(EmailButton.CreateInstance().background);
        var npc = (NpcButton)UIPackage.CreateObject("EducationUI", "NpcButton");
        Assert.Equal("npcIdle", npc.humanData.currentState.type);
        npc.humanData.Enter("npcGuide");
        Assert.Equal("npcGuide", npc.humanData.currentState.type);
    }
}
