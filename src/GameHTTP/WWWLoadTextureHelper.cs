/*
 * Downloads an image from a URL through a short-lived MonoBehaviour added to the
 * GlobalController's GameObject, and passes the resulting texture, or null on error, to a
 * callback. Every LoadTexture call attaches a new component, which runs one coroutine and destroys
 * itself afterwards.
 */
using System;
using System.Collections;
using UnityEngine;

namespace GameHTTP
{
public class WWWLoadTextureHelper
{
    public static void LoadTexture(string url, Action<object> callback)
    {
        WWWLoadTextureBehaviour behavour = WWWLoadTextureHelper.GetOrCreateItem();
        behavour.LoadTexture(url, callback);
    }

    private static WWWLoadTextureBehaviour GetOrCreateItem()
    {
        GameObject gameObject = GlobalController.Instance.gameObject;
        // AddComponent adds another component each time, so requests running at the same time
        // never share url, callback or WWW state.
        return gameObject.AddComponent<WWWLoadTextureBehaviour>();
    }
}

public class WWWLoadTextureBehaviour : MonoBehaviour
{
    private Action<object> _callback;
    private string _url;
    private WWW _www;

    public void LoadTexture(string url, Action<object> callback)
    {
        this._url = url;
        this._callback = callback;
        // The coroutine is started by name so that the StopCoroutine call at the end can use the
        // same string.
        base.StartCoroutine("StartRequest");
    }

    private IEnumerator StartRequest()
    {
        this._www = null;
        this._www = new WWW(this._url);
        yield return this._www;
        if (this._callback != null)
        {
            if (String.IsNullOrEmpty(this._www.error))
            {
                this._callback(this._www.texture);
            }
            else
            {
                Debug.Log("WWWLoadTextureMonoBehaviour 访问报错 URL " + this._url + " error " + this._www.error);
                this._callback(null);
            }
        }
        // Releases the callback and the WWW, then destroys this component; each instance handles a
        // single download.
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
