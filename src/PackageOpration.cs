/*
 * Stores packaging settings as a Unity ScriptableObject: a build target, an array of per-platform
 * package configs, and a child package section with channel ids and an app id and key array that
 * starts with two slots.
 */
using System;
using UnityEngine;
public class PackageOpration : ScriptableObject
{
    public bool isChildPkg;
    public JZBuildTarget buildTarget;
    public PkgConfig[] pkgs;
    public PkgChildConfig childPkg;
}
[Serializable]
public class PkgConfig
{
    public bool isBuild;
    public PlatformDataEnum platDataEnum;
    public string productName;
    public string bundleVersion;
    public int bundleVersionCode;
    public string splashPath;

}
[Serializable]
public class PkgChildConfig
{
    public string[] channelIds;
    public  PlatformDataOther[] appIdAndAppkey = new PlatformDataOther[2];
}
