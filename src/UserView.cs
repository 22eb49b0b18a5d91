/*
 * Displays one user row. Init caches the child widgets, and SetUser shows the name with a playing
 * status and then the avatar. When the player has a profile picture URL, the picture is downloaded
 * by coroutine and the texture is cached on the player model.
 */
using strange.extensions.mediation.impl;
using System.Collections;
using UnityEngine;

public class UserView : View
{
    UILabel _name;
    UITexture _picture;
    UISprite _statusSprite;
    PlayerInfoModel _user;

    public GameObject GameObject { get; private set; }
    public Transform Transform { get; private set; }

    public void Init()
    {
        // GameObject is set only here, so repeat calls return at once.
        if (GameObject != null) return;

        GameObject = gameObject;
        Transform = transform;

        _name = Transform.FindChild("Name").GetComponent<UILabel>();
        _picture = Transform.FindChild("Photo").GetComponent<UITexture>();
        Transform statusTransform = Transform.FindChild("Status");
        _statusSprite = statusTransform.GetComponent<UISprite>();
    }

    internal void SetUser(PlayerInfoModel user)
    {
        _user = user;
        SetNameAndStatus(user.PlayerLabel, true);
        ShowView();
        ShowAvatar(user);
    }

    void ShowView()
    {
        GameObject.SetActive(true);
        // Stopping coroutines keeps a download started for an earlier user from overwriting this
        // row; the picture stays empty until a new one is set.
        StopAllCoroutines();
        _picture.mainTexture = null;
    }

    void SetNameAndStatus(string name, bool isPlaying)
    {
        _name.text = name;
        if (isPlaying)
        {
            _statusSprite.spriteName = "status_playing";
        }
        else
        {
            _statusSprite.spriteName = "status_not_verified";
        }
    }

    void ShowAvatar(PlayerInfoModel user)
    {
        // A cached avatar shows at once, but if a URL is present it is still downloaded and
        // replaced.
        if (user.Avatar != null)
        {
            _picture.mainTexture = user.Avatar;
        }

        if (!string.IsNullOrEmpty(user.ProfilePictureUrl))
        {
            StartCoroutine(LoadAvatar(user));
        }
    }

    IEnumerator LoadAvatar(PlayerInfoModel user)
    {
        WWW www = new WWW(user.ProfilePictureUrl);
        yield return www;
        // Writes to _user, not the parameter; the two are the same player because ShowView stops
        // older downloads first.
        _user.Avatar = www.texture;
        _picture.mainTexture = www.texture;
    }
}
