/*
 * Tests the pet manager, the pet panel and the team editor. It covers listing pets and fragments,
 * making a pet from fragments, levelling with items, raising stars, evolving, and saving team
 * seats that the fight screen then uses. Grid cells are addressed by a "#" suffix on the
 * PetInfoGrid path, and PetPanel puts the navigation to the third cell's training panel first.
 * Each test opens a fresh Run on pets.json and checks the server log and the screen dumps.
 */
using System.Linq;
using Xunit;

public class PetTests
{
    const string Pets = "UI Root/PetManagerPanel(Clone)/";
    /// <summary>
    /// Ends in "#", so appending an index picks a cell. For example, Grids + "2" ends in
    /// "PetInfoGrid(Clone)#2".
    /// </summary>
    const string Grids = Pets + "GirdContent/Scroll View/0/PetInfoGrid(Clone)#";
    const string Right = "UI Root/PetPanel(Clone)/Right/";
    const string Team = "UI Root/TeamEditorPanel(Clone)/";

    /// <summary>
    /// Opens the pet manager, selects cell 2, presses btn_train and waits 0.5 before the given
    /// commands. Every test using it therefore acts on the pet in that cell.
    /// </summary>
    static string[] PetPanel(params string[] commands)
    {
        return new[] { "click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/PetBtn", "wait 1", "click " + Grids + "2",
            "click " + Pets + "btn_train", "wait 0.5" }.Concat(commands).ToArray();
    }

    [Fact]
    public void PetListShowsPetsAndFragmentsAndThePetDetails()
    {
        using (Run run = new Run("login.json", "pets.json"))
        {
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/PetBtn", "wait 1",
                "show " + Pets + "GirdContent/Scroll View", "click " + Grids + "2", "show " + Pets + "txt_petName",
                "click " + Pets + "btn_train", "wait 1", "show " + Right + "PetProperty");
            // A sent 5012 entry labelled SmPetAdd must appear in the log while the pet screens
            // open.
            Assert.Contains("sent type=2 id=5012 SmPetAdd", run.ServerLog);
            Assert.Contains("icon [UISpriteSelf: pet_head_2_1]", screen);
            Assert.Contains("txt_value [UILabel: 10/10]", screen);
            Assert.Contains("txt_petName [UILabel: [b5ec9b]Pet 1[-]]", screen);
            Assert.Contains("txt_Level [UILabel: Level 4]", screen);
            Assert.Contains("txt_value [UILabel: 340]", screen);
        }
    }

    [Fact]
    public void FullFragmentsMakeThePet()
    {
        using (Run run = new Run("login.json", "pets.json"))
        {
            // Clicking cell 0 has to send 5010 with 3 and show PetIntroducePanel. Afterwards cell
            // 2 must hold pet_head_3_0, and no 10/10 count may remain.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/PetBtn", "wait 1",
                "click " + Grids + "0", "wait 1", "show UI Root/PetIntroducePanel(Clone)", "show " + Grids + "2");
            Assert.Contains("recv type=2 id=5010 {1: 3}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: Defender]", screen);
            // Ties the star sprite named 2 to the head icon on the next line, with either line
            // ending allowed.
            Assert.Matches(@"2 \[UISprite: xingxing_f\]\r?\n\s+icon \[UISpriteSelf: pet_head_3_0\]", screen);
            Assert.DoesNotContain("10/10", screen);
        }
    }

    [Fact]
    public void ExperienceItemsRaiseTheLevel()
    {
        using (Run run = new Run("login.json", "pets.json"))
        {
            // Item cell 1 is clicked once and cell 0 three times. The 5002 payload lists 3001 with
            // 3 and 3002 with 1, matching those click counts.
            string screen = run.PlayLoggedIn(PetPanel("click UI Root/PetPanel(Clone)/Left/btn_ok", "wait 0.3",
                "click UI Root/UpLevelPanel(Clone)/down/1/outline", "click UI Root/UpLevelPanel(Clone)/down/0/outline",
                "click UI Root/UpLevelPanel(Clone)/down/0/outline", "click UI Root/UpLevelPanel(Clone)/down/0/outline",
                "click UI Root/UpLevelPanel(Clone)/btn_UpLevel", "wait 1",
                "show UI Root/UpLevelPanel(Clone)/ExpBar", "show " + Right + "PetProperty/txt_Level"));
            Assert.Contains("recv type=2 id=5002 {1: 1, 2: {1: 3001, 2: 3}, 2: {1: 3002, 2: 1}}", run.ServerLog);
            // After the level up, the bar reads 5/1000 and the level label reads Level 5.
            Assert.Contains("txt_value [UILabel: 5/1000]", screen);
            Assert.Contains("txt_Level [UILabel: Level 5]", screen);
        }
    }

    [Fact]
    public void LevelUpWithoutItemsSendsNothing()
    {
        using (Run run = new Run("login.json", "pets.json"))
        {
            // With no item chosen, btn_UpLevel sends no 5002, and the feedback panel shows the pet
            // food message.
            string screen = run.PlayLoggedIn(PetPanel("click UI Root/PetPanel(Clone)/Left/btn_ok", "wait 0.3",
                "click UI Root/UpLevelPanel(Clone)/btn_UpLevel", "wait 0.2", "show UI Root/FeedBackPanel(Clone)"));
            Assert.DoesNotContain("id=5002", run.ServerLog);
            Assert.Contains("content [UILabel: Not enough pet food]", screen);
        }
    }

    [Fact]
    public void StarDustRaisesTheStars()
    {
        using (Run run = new Run("login.json", "pets.json"))
        {
            // Tag 1 opens the star page. Three clicks on dust cell 0 give count 3 for 3003 in
            // 5004, after which the first star sprite, the 30/180 bar and the feedback text are
            // checked.
            string screen = run.PlayLoggedIn(PetPanel("click " + Right + "Tag/1", "click " + Right + "PetUpStart/down/0/outline",
                "click " + Right + "PetUpStart/down/0/outline", "click " + Right + "PetUpStart/down/0/outline",
                "click UI Root/PetPanel(Clone)/Left/btn_ok", "wait 1", "show " + Right + "PetUpStart", "show UI Root/FeedBackPanel(Clone)"));
            Assert.Contains("recv type=2 id=5004 {1: 1, 2: {1: 3003, 2: 3}}", run.ServerLog);
            Assert.Contains("1 [UISprite: xingxing_a]", screen);
            Assert.Contains("txt_value [UILabel: 30/180]", screen);
            Assert.Contains("content [UILabel: Stars raised]", screen);
        }
    }

    [Fact]
    public void StarsWithoutStarDustSendNothing()
    {
        using (Run run = new Run("login.json", "pets.json"))
        {
            // Without picking dust, the ok button sends nothing, and the bar stays at 0/120.
            string screen = run.PlayLoggedIn(PetPanel("click " + Right + "Tag/1", "click UI Root/PetPanel(Clone)/Left/btn_ok", "wait 0.5",
                "show " + Right + "PetUpStart/ExpBar"));
            Assert.DoesNotContain("id=5004", run.ServerLog);
            Assert.Contains("txt_value [UILabel: 0/120]", screen);
        }
    }

    [Fact]
    public void EvolutionShowsTheNewStage()
    {
        using (Run run = new Run("login.json", "pets.json"))
        {
            // Tag 2 opens the evolution page. The bar and feedback are read straight away, and
            // "wait 4" passes before ZhuanZhiPanel is dumped.
            string screen = run.PlayLoggedIn(PetPanel("click " + Right + "Tag/2", "click UI Root/PetPanel(Clone)/Left/btn_ok", "wait 1",
                "show " + Right + "PetEvolution/evolutionBar", "show UI Root/FeedBackPanel(Clone)", "wait 4", "show UI Root/ZhuanZhiPanel(Clone)"));
            Assert.Contains("recv type=2 id=5006 {1: 1}", run.ServerLog);
            Assert.Contains("txt_value [UILabel: 3/3]", screen);
            Assert.Contains("content [UILabel: Evolution done]", screen);
            // Carriage returns are removed first, so the match works with either line ending and
            // still fixes model_11 as nested under huo.
            Assert.Contains("    huo\n      model_11(Clone)(Clone)", screen.Replace("\r", ""));
        }
    }

    [Fact]
    public void EvolutionAtTheTopStageSendsNothing()
    {
        using (Run run = new Run("login.json", "pets.json"))
        {
            // The ok button is pressed twice on the evolution page. Only one 5006 may be logged,
            // and the second press has to show the materials message.
            string screen = run.PlayLoggedIn(PetPanel("click " + Right + "Tag/2", "click UI Root/PetPanel(Clone)/Left/btn_ok", "wait 1",
                "click UI Root/PetPanel(Clone)/Left/btn_ok", "wait 0.2", "show UI Root/FeedBackPanel(Clone)"));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(run.ServerLog, "recv type=2 id=5006 "));
            Assert.Contains("content [UILabel: Not enough materials]", screen);
        }
    }

    [Fact]
    public void TeamEditorSavesTheSeatsAndTheFightUsesThem()
    {
        using (Run run = new Run("login.json", "pets.json"))
        {
            // Cell 0 of the card pack is clicked and seat model 2 is dragged onto seat 0. Closing
            // the editor sends 5008, and afterwards the fight's first card must show pet_head_2_1.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/TeamBtn", "wait 1",
                "click " + Team + "UILayer/LeftContent/CardPack/0/TeamPetGrid(Clone)#0", "drag " + Team + "ModelLayer/2 " + Team + "ModelLayer/0",
                "show " + Team + "ModelLayer/0", "click " + Team + "window/Top/btn_close", "wait 0.5",
                "click UI Root/MainPanel(Clone)/BG/bgCenter/land/xunwo", "wait 1", "show UI Root/FightPanel(Clone)/leftUp/simplePanel/CardGrid0");
            // Field 1 repeats once per seat, and each entry pairs a seat index of 0, 1 or 2 with a
            // pet key.
            Assert.Contains("recv type=2 id=5008 {1: {1: 0, 2: \"2\"}, 1: {1: 1, 2: \"1\"}, 1: {1: 2, 2: \"R1001\"}}", run.ServerLog);
            Assert.Contains("model_12(Clone)", screen);
            Assert.Contains("icon [UISprite: pet_head_2_1]", screen);
        }
    }

    [Fact]
    public void TeamEditorModelDroppedOnNothingGoesBack()
    {
        using (Run run = new Run("login.json", "pets.json"))
        {
            // The drag names only its source path and no target. The seat must still hold a model,
            // and no exception may be printed.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/TeamBtn", "wait 1",
                "drag " + Team + "ModelLayer/0", "wait 0.5", "show " + Team + "ModelLayer/0");
            Assert.DoesNotContain("[exception]", screen);
            Assert.Contains("model_", screen);
        }
    }

    [Fact]
    public void TeamEditorWithoutAChangeSendsNothing()
    {
        using (Run run = new Run("login.json", "pets.json"))
        {
            // Closing the editor without any change must send no 5008 and return to the main
            // panel's TeamBtn.
            string screen = run.PlayLoggedIn("click UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/TeamBtn", "wait 1",
                "click " + Team + "window/Top/btn_close", "wait 1", "show UI Root/MainPanel(Clone)/MenuBtn/Horizontal/Container/TeamBtn");
            Assert.DoesNotContain("id=5008", run.ServerLog);
            Assert.Contains("TeamBtn", screen);
        }
    }
}
