using Xunit;

public class LoginTests
{
    [Fact]
    public void DeveloperLoginSendsTheAccountAndShowsTheMainPanel()
    {
        using (Run run = new Run("login.json"))
        {
            string screen = run.Play("Login", "wait 1", "type UI Root/LoginPanel/Input tester", "click UI Root/LoginPanel/LoginBtn", "wait 6", "show UI Root");
            Assert.Contains("recv type=1 id=397 hex=0006746573746572", run.ServerLog);
            Assert.Contains("MainPanel(Clone)", screen);
        }
    }
}
