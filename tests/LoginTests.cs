using Xunit;

public class LoginTests : GameTest
{
    [Fact]
    public void NewAccountLogsInByEmailAndReachesHome()
    {
        Register("ana@mail.com", "Ana", "segredo1");
        Assert.Equal("Nova conta criada!", Text("Message"));
        LogIn("ana@mail.com", "segredo1");
        Assert.Equal("Home", Scene);
    }
}
