/*
 * Boots the game through Program.Main and checks the scene, constants and log it leaves, first
 * from the shipped config and then from a config URL given as the first argument. Server tests
 * answer once from an HttpListener on a free loopback port. The unreachable test points at a free
 * port where nothing listens. The fallback tests expect the shipped ad ID 1000001 to remain.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

public class StartTests : GameTest {
	static string FreeUrl(){
		// Port 0 makes the OS pick a free port, and the probe is stopped at once so that port can
		// be bound again by HttpListener or, left unbound, refuses connections.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return "http://127.0.0.1:" + port + "/";
	}

	[Fact]
	public void LocalConfigBootsIntoTheMainMenu(){
		Program.Main(new string[0]);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal("1000001", AdConstants.unityAdsAppID);
		Assert.Equal("phtoken-madeup-0001", AdConstants.playhavenAppID);
		Assert.Equal(2f, AdConstants.fOnMainMenuShowAfterCount);
		Assert.Equal(1, GameConstants.signupGooglePlayServices);
		Assert.Equal("https://www.facebook.com/examplegames", GameConstants.shareFacebook);
		Assert.NotNull(GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>());
		Assert.True(GameBillingManager.isInited);
		Assert.Contains("Player Authed", log.ToString());
		Assert.NotNull(EngineHost.Find("MainMenu(Clone)"));
	}

	// Boots with the config from a server that answers once with this body.
	static void BootFromServer(string body){
		string url = FreeUrl();
		byte[] config = Encoding.UTF8.GetBytes(body);
		using (HttpListener server = new HttpListener()) {
			server.Prefixes.Add(url);
			server.Start();
			// The reply is written in a continuation so Program.Main can run on this thread and
			// make the request, and only the first request gets an answer.
			server.GetContextAsync().ContinueWith(request => {
				request.Result.Response.OutputStream.Write(config, 0, config.Length);
				request.Result.Response.Close();
			});
			Program.Main(new[] { url + "config.plist" });
		}
	}

	[Fact]
	public void ServerConfigIsFetchedThroughWWW(){
		// Swapping the ad ID in the shipped file lets the asserts tell the served config from the
		// local fallback.
		BootFromServer(File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "AndroidConfig.plist")).Replace("1000001", "2000002"));
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal("2000002", AdConstants.unityAdsAppID);
		Assert.DoesNotContain("local file open", log.ToString());
	}

	[Fact]
	public void UnreachableConfigServerFallsBackToTheShippedFile(){
		Program.Main(new[] { FreeUrl() + "config.plist" });
		Assert.Contains("WWW Error", log.ToString());
		Assert.Equal("1000001", AdConstants.unityAdsAppID);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void MalformedServerConfigFallsBackToTheShippedFile(){
		BootFromServer("<html><body>Service Unavailable");
		Assert.Equal("1000001", AdConstants.unityAdsAppID);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}
}
