/*
 * Checks PlayerCellphone by feeding commands through Program.Run and matching the status line it
 * prints.
 */
using System.Linq;
using Xunit;

public class PlayerCellphoneTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from the state Build gives.
    /// </summary>
    PlayerCellphone phone = Program.Build();

    string Run(params string[] commands)
    {
        // Commands run in order on the same phone; only the last status line is returned.
        return commands.Aggregate("", (line, command) => Program.Run(phone, command));
    }

    [Fact]
    public void BackspaceShowsThePhoneThenPutsItAway()
    {
        // After Backspace and 6 frames the test expects the object still hidden, y already at
        // -96.1, weapon slot 4 and only screen 0 shown.
        Assert.EndsWith("object False, y -96.1, slot 4, screens 0", Run("Backspace", "0.1"));
        Assert.Contains("weight 1.00, object True, y 16.4", Run("1"));
        Assert.Contains("weight 1.00, object True", Run("Backspace", "0.5"));
        Assert.Contains("weight 0.80, object False", Run("0.4"));
        Assert.Contains("weight 0.00, object False, y -191.0", Run("1"));
        Assert.Contains("object True", Run("Backspace", "1", "Backspace", "g", "Backspace", "1"));
    }

    [Theory]
    [InlineData("loseControl")]
    [InlineData("controlable")]
    [InlineData("isAiming")]
    [InlineData("takeOffHelmet")]
    [InlineData("showWheel")]
    public void EachFlagHidesAShownPhoneAtOnce(string flag)
    {
        // Each flag, flipped while the phone is out with screen 2 showing, is expected to hide it
        // within 0.1 s and leave only screen 0.
        Assert.Matches("shown False.* weight 0.50, object False.* screens 0$", Run("Backspace", "1", "screen 2", flag, "0.1"));
        // Flipping the flag before Backspace and back afterwards checks that a press made while it
        // is flipped leaves the phone down.
        Assert.Contains("weight 0.00, object False", Run(flag, "Backspace", "0.1", flag, "1"));
    }

    [Fact]
    public void BackspaceIsIgnoredMidPulloutAndWhileAiming()
    {
        Assert.Contains("Pullout", Run("Backspace", "0.1", "Backspace"));
        Assert.Contains("BackToPocket", Run("1", "Backspace", "1", "isAiming", "Backspace"));
    }

    [Fact]
    public void FirstPersonKeepsThe2DPhoneDown()
    {
        // Set before any command so the first frame already sees first person.
        phone.isThirdPerson = false;
        Assert.Contains("y -191.0", Run("Backspace", "1"));
    }

    [Fact]
    public void TalkAndIdleSwitchTheCallAnimation()
    {
        Assert.Contains("Talk", Run("Backspace", "1", "talk"));
        Assert.Contains("Idle", Run("idle"));
        Assert.Contains("Talk", Run("g"));
        Assert.Contains("Idle", Run("g"));
        Assert.Contains("shown False", Run("talk", "Backspace"));
    }
}
