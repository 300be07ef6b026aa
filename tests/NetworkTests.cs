/*
 * Checks the client's websocket messaging in two ways. One test builds a response from a plain
 * dictionary and reads its fields. The other starts a local game run, points the socket at it,
 * waits for the open notification and sends a guest register request. It then steps the player
 * loop until the answer arrives.
 */
using GameHTTP;
using UnityEngine;
using Xunit;

public class NetworkTests
{
    [Fact]
    public void EmptyMessageGivesDecodeFail()
    {
        var message = WebSocketMessage.CreateResponse(new Dictionary<string, object> { { "answer", "1" }, { "time", 5.5 } });

        // The dictionary gives a decode-fail code, yet the answer and time fields are still read
        // from it, the double 5.5 coming back as a float.
        Assert.Equal(ServerErrorCode.MESSAGE_DECODE_FAIL, message.ErrorCode);
        Assert.Equal("1", message.Answer);
        Assert.Equal(5.5f, message.Time);
    }

    [Fact]
    public void RequestGetsItsAnswerOverTheWebSocket()
    {
        using var run = new GameRun();
        // The URL is built from the port of the run just started, so the socket connects to that
        // local server.
        CommonConfig.WebSocketUrl = "ws://127.0.0.1:" + run.Port + "/ws";
        WebSocketManager.Instance.Open();
        bool opened = false;
        GameLib.NotificationCenter.NotificationCenter.Default.Register("Opened", this, msg => opened = true);
        // The request below is sent only after the socket has reported it is open.
        Assert.True(Player.RunUntil(() => opened));

        HTTPMessage answer = null;
        var request = WebSocketRequest.CreateRequest("User", "register", (req, response) => answer = response);
        // With no indicator or popup, the request shows nothing on screen, and its outcome arrives
        // only through the callback.
        request.IndicatorType = ActivityIndicatorType.None;
        request.PopupType = ErrorPopupType.None;
        request.SetParams("isGuest", true);
        request.RequestStart();
        Assert.True(Player.RunUntil(() => answer != null));
        WebSocketManager.Instance.Close();

        Assert.Equal(ServerErrorCode.NO_ERROR, answer.ErrorCode);
        var user = ObjectConvert.toDictionary(answer.Data).dictionaryValue("user", null);
        Assert.True(user.intValue("userId", 0) > 10000);
    }
}
