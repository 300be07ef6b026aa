/*
 * Downloads a URL as text through a short-lived MonoBehaviour attached to the GlobalController's
 * GameObject, and passes the body, or null on error, to a callback. Each LoadJsonText call adds
 * its own component, which runs one coroutine and then destroys itself.
 */
using System;
using System.Collections;
using UnityEngine;

namespace GameHTTP
{
public class WWWGetJsonTextHelper
{
    public static void LoadJsonText(string url, Action<object> callback)
    {
        WWWGetJsonTextBehaviour behavour = WWWGetJsonTextHelper.GetOrCreateItem();
        behavour.LoadJsonText(url, callback);
    }

    private static WWWGetJsonTextBehaviour GetOrCreateItem()
    {
        GameObject gameObject = GlobalController.Instance.gameObject;
        return gameObject.AddComponent<WWWGetJsonTextBehaviour>();
    }
}

public class WWWGetJsonTextBehaviour : MonoBehaviour
{
    private Action<object> _callback;
    private string _url;
    private WWW _www;

    public void LoadJsonText(string url, Action<object> callback)
    {
        this._url = url;
        this._callback = callback;
        // Started by name, which is why StopCoroutine below uses the same string.
        base.StartCoroutine("StartRequest");
    }

    private IEnumerator StartRequest()
    {
        this._www = null;
        this._www = new WWW(this._url);
        yield return this._www;
        if (this._callback != null)
        {
            // A null or empty error means success and the text is passed on. Otherwise the error
            // is logged and the callback gets null. With no callback, the result is dropped.
            if (String.IsNullOrEmpty(this._www.error))
            {
                this._callback(this._www.text);
            }
            else
            {
                Debug.Log("WWWLoadTextureMonoBehaviour 访问报错 URL " + this._url + " error " + this._www.error);
                this._callback(null);
            }
        }
        // Clears the callback, disposes the WWW and removes this component, so one instance serves
        // exactly one request.
        this._callback = null;
        this._www.Dispose();
        this._www = null;
        base.StopCoroutine("StartRequest");
        UnityEngine.Object.Destroy(this);
    }

    private void OnDestroy()
    {
        Debug.Log("WWWLoadTextureMonoBehaviour 释放了");
    }
}
}
