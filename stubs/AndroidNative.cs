// Stand-in for the Android Native plugin (events, Google Play billing and games, analytics, notifications, dialogs): keeps state, raises its events, logs what the device would show.
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void EventHandlerFunction();
public delegate void DataEventHandlerFunction(CEvent e);

public class CEvent {
	public object data;
	public CEvent(object data) { this.data = data; }
}

public class EventDispatcher : MonoBehaviour {
	Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

	public void addEventListener(string name, EventHandlerFunction f) { add(name, f); }
	public void addEventListener(string name, DataEventHandlerFunction f) { add(name, f); }
	public void removeEventListener(string name, EventHandlerFunction f) { remove(name, f); }
	public void removeEventListener(string name, DataEventHandlerFunction f) { remove(name, f); }

	void add(string name, Delegate f) {
		if (!listeners.ContainsKey(name)) listeners[name] = new List<Delegate>();
		listeners[name].Add(f);
	}

	void remove(string name, Delegate f) {
		if (listeners.ContainsKey(name)) listeners[name].Remove(f);
	}

	protected void dispatch(string name, object data = null) {
		if (!listeners.ContainsKey(name)) return;
		foreach (Delegate f in listeners[name].ToArray()) {
			if (f is EventHandlerFunction) ((EventHandlerFunction)f)();
			else ((DataEventHandlerFunction)f)(new CEvent(data));
		}
	}
}

public class Singletone<T> : EventDispatcher where T : MonoBehaviour {
	public static T instance {
		get {
			T t = FindObjectOfType<T>();
			if (t == null) {
				t = new GameObject(typeof(T).Name).AddComponent<T>();
				DontDestroyOnLoad(t.gameObject);
			}
			return t;
		}
	}
}

public class GooglePurchaseTemplate {
	public string SKU;
}

public class BillingResult {
	public bool isSuccess;
	public GooglePurchaseTemplate purchase;
	public BillingResult(bool isSuccess, string sku = null) { this.isSuccess = isSuccess; purchase = new GooglePurchaseTemplate { SKU = sku }; }
}

public class AndroidInventory {
	public List<string> purchased = new List<string>();
	public bool IsProductPurchased(string sku) { return purchased.Contains(sku); }
}

public class AndroidInAppPurchaseManager : Singletone<AndroidInAppPurchaseManager> {
	// Set only by a test's own call: then purchases are paid. Back to unpaid on EngineHost.Reset.
	public static bool pay;
	static AndroidInAppPurchaseManager() { EngineHost.Resetting += () => pay = false; }

	public AndroidInventory inventory = new AndroidInventory();
	List<string> products = new List<string>();

	public void addProduct(string sku) { products.Add(sku); }

	/// <summary>
	/// The key is ignored and setup succeeds at once, inside this call; the plugin reports it
	/// later, when Google Play billing answers.
	/// </summary>
	public void loadStore(string key) {
		Debug.Log("Google Play billing: connected");
		dispatch("on_billing_setup_finished", new BillingResult(true));
	}

	public void retrieveProducDetails() {
		Debug.Log("Google Play billing: details of " + string.Join(", ", products));
		dispatch("on_retrieve_produc_finished", new BillingResult(true));
	}

	/// <summary>
	/// The result is raised before purchase returns, and it succeeds only when pay is set; on a
	/// device the Google Play purchase flow answers later.
	/// </summary>
	public void purchase(string sku) {
		Debug.Log("Google Play billing: buy " + sku + (pay ? ": paid" : ": not paid"));
		if (pay) inventory.purchased.Add(sku);
		dispatch("on_product_purchased", new BillingResult(pay, sku));
	}

	public void consume(string sku) {
		Debug.Log("Google Play billing: consume " + sku);
		dispatch("on_product_consumed", new BillingResult(inventory.purchased.Remove(sku), sku));
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection : Singletone<GooglePlayConnection> {
	public static GPConnectionState state;
	static GooglePlayConnection() { EngineHost.Resetting += () => state = GPConnectionState.STATE_DISCONNECTED; }

	public static bool CheckState() { return state == GPConnectionState.STATE_CONNECTED; }

	/// <summary>
	/// Sign-in always succeeds at once and player_connected is raised inside this call, whereas
	/// Google Play Games signs in asynchronously and can fail.
	/// </summary>
	public void connect() {
		state = GPConnectionState.STATE_CONNECTED;
		Debug.Log("Google Play Games: player signed in");
		dispatch("player_connected");
	}
}

public class GPLeaderBoard {
	public int score;
}

public class GooglePlayManager : Singletone<GooglePlayManager> {
	Dictionary<string, GPLeaderBoard> boards = new Dictionary<string, GPLeaderBoard>();

	public void submitScore(string board, int score) { submitScoreById(board, score); }

	/// <summary>
	/// Scores stay in this object, keeping the highest per board; nothing is sent to Google Play.
	/// </summary>
	public void submitScoreById(string board, int score) {
		Debug.Log("Google Play Games: score " + score + " sent to " + board);
		if (!boards.ContainsKey(board)) boards[board] = new GPLeaderBoard { score = score };
		boards[board].score = Math.Max(boards[board].score, score);
		dispatch("score_request_received");
	}

	public GPLeaderBoard GetLeaderBoard(string board) { return boards.ContainsKey(board) ? boards[board] : null; }

	public void showLeaderBoard(string board) { Debug.Log("Google Play Games: leaderboard " + board); }
	public void showLeaderBoardById(string board) { Debug.Log("Google Play Games: leaderboard " + board); }
	public void showAchivmentsUI() { Debug.Log("Google Play Games: achievements"); }
}

public class AndroidGoogleAnalytics {
	public static readonly AndroidGoogleAnalytics instance = new AndroidGoogleAnalytics();

	public void StartTracking() { Debug.Log("Google Analytics: tracking started"); }
	public void SendView(string screen) { Debug.Log("Google Analytics: view " + screen); }
	public void SendEvent(string category, string action, string label, int value, string key, string val) {
		Debug.Log("Google Analytics: event " + category + "/" + action + "/" + label + " " + value + " " + key + "=" + val);
	}
	public void CreateTransaction(string id, string affiliation, float revenue, float tax, float shipping, string currency) {
		Debug.Log("Google Analytics: transaction " + id + " " + affiliation + " " + revenue + " tax " + tax + " shipping " + shipping + " " + currency);
	}
	public void CreateItem(string id, string name, string sku, string category, float price, int quantity, string currency) {
		Debug.Log("Google Analytics: item " + id + " " + name + " " + sku + " " + category + " " + price + " x" + quantity + " " + currency);
	}
}

public static class AndroidNotificationManager {
	public static void ScheduleLocalNotification(string title, string message, int seconds) {
		Debug.Log("Notification in " + seconds + " s: " + title + ": " + message);
	}
}

public static class AndroidRateUsPopUp {
	public static void Create(string title, string message, string rate, string later, string never, string url) {
		Debug.Log("Rate us pop-up: " + title + ": " + message + " [" + rate + "] [" + later + "] [" + never + "] " + url);
	}
}

public static class AndroidDialog {
	public static void Create(string title, string message, string yes, string no) {
		Debug.Log("Dialog: " + title + ": " + message + " [" + yes + "] [" + no + "]");
	}
}

public static class AndroidNative {
	public static void CreateGooglePlusButton(string url) { Debug.Log("Google+ button: " + url); }
}
