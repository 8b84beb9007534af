/*
 * Holds build settings for bundles as a Unity ScriptableObject asset: a version record with
 * language, OS and free key/value pairs, plus a versioned list of bundle entries. The nested
 * classes are marked Serializable so Unity can store them inside the asset.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;

/// <summary>
/// Bundle Builder.
/// </summary>
public class BundleBuilder : ScriptableObject
{
    public Builder_VersionConfig version;
    public Builder_VersionBundleConfig config;
}
[Serializable]
public class Builder_VersionConfig
{
    public string version;
    public string language;
    public string os;
    public Builder_OtherData[] other;
}
[Serializable]
public class Builder_OtherData
{
    public string key;
    public string value;
}
[Serializable]
public class Builder_VersionBundleConfig
{
    public string version;
    public Builder_VersionBundle[] bundles;
}
[Serializable]
public class Builder_VersionBundle
{
    public string id;
    public string url;
    public string version;
    public int level;
    public int crc;
    public int size;
    public bool isEncrypted;
}
