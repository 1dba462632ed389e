/*
 * Drives each puzzle kind through GameTest helpers. Each test enters a stage and presses named
 * buttons. After each step it checks sprite names, colours, texts, whether Key is shown, or the
 * view position given to AssertAt. In the picture and dial tests, clearing shows as Key appearing
 * after a check press. The switch and order puzzles move the view on the press that completes
 * them, and the colour puzzle moves it on its check press.
 */
using UnityEngine;
using Xunit;

/// <summary>The six kinds of puzzle (jobs 15 to 20); a clear shows in what cCom does with it.</summary>
public class PuzzleTests : GameTest
{
    [Fact]
    public void PicturesCycleThreeAndCheckClearsOnlyWhenAllMatch()
    {
        // The first button starts on Gazou03, and four presses show 01, 02, 03, 01. That is a
        // cycle of three, ending one net step past the start.
        EnterStage(1);
        Assert.Equal("Gazou03", Image("c00Gazou onClickButton 0").sprite.name);
        foreach (var mark in new[] { "Gazou01", "Gazou02", "Gazou03", "Gazou01" })
        {
            Press("c00Gazou onClickButton 0");
            Assert.Equal(mark, Image("c00Gazou onClickButton 0").sprite.name);
        }
        // Button 1 is still unpressed, so this check fails and Key stays hidden; two presses on
        // button 1 complete the answer.
        Press("c00Gazou onCheckButton");
        Assert.False(Shown("Key"));
        Repeat("c00Gazou onClickButton 1", 2);
        Press("c00Gazou onCheckButton");
        Assert.True(Shown("Key"));
    }

    [Fact]
    public void PicturesCycleFourAndCheckClearsOnlyWhenAllMatch()
    {
        EnterStage(2);
        // The fifth press shows Gazou04 again, so this button cycles through four pictures.
        foreach (var mark in new[] { "Gazou04", "Gazou01", "Gazou02", "Gazou03", "Gazou04" })
        {
            Press("c00Gazou_For4 onClickButton 0");
            Assert.Equal(mark, Image("c00Gazou_For4 onClickButton 0").sprite.name);
        }
        Repeat("c00Gazou_For4 onClickButton 1", 2);
        Press("c00Gazou_For4 onCheckButton");
        Assert.False(Shown("Key"));
        Repeat("c00Gazou_For4 onClickButton 2", 3);
        Press("c00Gazou_For4 onCheckButton");
        Assert.True(Shown("Key"));
    }

    [Fact]
    public void DialsCountToNineThenZeroAndCheckClearsOnlyOnAnswer()
    {
        EnterStage(3);
        // Nine presses show 9 and two more show 1, so the dial wraps from 9 back to 0.
        Repeat("c01Numer onClickButton 0", 9);
        Assert.Equal("9", Text("c01Numer onClickButton 0"));
        Repeat("c01Numer onClickButton 0", 2);
        Assert.Equal("1", Text("c01Numer onClickButton 0"));
        Repeat("c01Numer onClickButton 1", 2);
        Press("c01Numer onCheckButton");
        Assert.False(Shown("Key"));
        Repeat("c01Numer onClickButton 2", 3);
        Press("c01Numer onCheckButton");
        Assert.True(Shown("Key"));
    }

    [Fact]
    public void SwitchesToggleAndClearAsSoonAsTheyMatch()
    {
        EnterStage(1);
        Press("c03OnOff PushButton 1");
        Assert.Equal(Color.green, Image("c03OnOff PushButton 1").color);
        // Pressing switch 1 a second time turns it white again, so switches toggle. With 0 on and
        // 1 off the view stays at (0, 0) until switch 2 also comes on.
        Press("c03OnOff PushButton 1", "c03OnOff PushButton 0");
        Assert.Equal(Color.white, Image("c03OnOff PushButton 1").color);
        AssertAt(0, 0);
        Press("c03OnOff PushButton 2");
        AssertAt(1000, 0);
    }

    [Fact]
    public void OrderResetsWhenWrongAndClearsWhenRight()
    {
        EnterStage(2);
        Assert.Equal("正しい順番で押下せよ", Text("MissText"));
        // Pressing 0 blanks the prompt. The sequence 1, 2 brings the prompt back and leaves the
        // view, while 2, 0, 1 clears the puzzle and moves it to (1000, 0).
        Press("c04Junban PushButton 0");
        Assert.Equal("", Text("MissText"));
        Press("c04Junban PushButton 1", "c04Junban PushButton 2");
        Assert.Equal("正しい順番で押下せよ", Text("MissText"));
        AssertAt(0, 0);
        Press("c04Junban PushButton 2", "c04Junban PushButton 0", "c04Junban PushButton 1");
        AssertAt(1000, 0);
    }

    [Fact]
    public void ColoursStepWithOneClickAndCheckClearsOnlyOnAnswer()
    {
        EnterStage(3);
        Assert.Equal(Color.red, Image("c05Col onClickButton 0").color);
        // Heard is called first to drain earlier sounds, so the count below sees only this press's
        // OnButton.
        Heard();
        Press("c05Col onClickButton 0");
        Assert.Equal(1, Count(Heard(), "audioSourceSE plays OnButton once"));
        // These five presses end on blue right after red, so the unasserted first press also
        // turned red to blue. That makes a cycle of five colours.
        foreach (var colour in new[] { Color.yellow, Color.green, Color.white, Color.red, Color.blue })
        {
            Press("c05Col onClickButton 0");
            Assert.Equal(colour, Image("c05Col onClickButton 0").color);
        }
        Repeat("c05Col onClickButton 1", 2);
        Press("c05Col onCheckButton");
        AssertAt(0, 0);
        Repeat("c05Col onClickButton 2", 3);
        Press("c05Col onCheckButton");
        AssertAt(1000, 0);
    }
}
