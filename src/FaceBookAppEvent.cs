/*
 * Lazily created singleton that forwards gameplay milestones to FaceBookHelper.logEvent under
 * standard Facebook mobile app event names. Every method sends nothing when GameConfig.LANGUAGE is
 * Language.JA.
 */
using System.Collections.Generic;

public class FaceBookAppEvent 
{
    /// <summary>
    /// Created on first read of Instance; the private constructor leaves that property as the only
    /// way to get an object.
    /// </summary>
    static FaceBookAppEvent _instance;

    FaceBookAppEvent() { }

    public static FaceBookAppEvent Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FaceBookAppEvent();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 等级提升
    /// </summary>
    public void CallAppEventLogEvent()
    {
        if (GameConfig.LANGUAGE != Language.JA)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The level is read from PlayerManager.me at the moment of the call, so this should be
            // called after the level has been updated.
            parameters["fb_level"] = PlayerManager.me.playerLevel;
            // The 0 value argument is used for events whose data travels only in the parameter
            // dictionary.
            FaceBookHelper.instance.logEvent("fb_mobile_level_achieved",0,parameters);
        }
    }

    /// <summary>
    /// 打开游戏
    /// </summary>
    public void CallAppEventActivatedApp()
    {
        if (GameConfig.LANGUAGE != Language.JA)
        {
            FaceBookHelper.instance.logEvent("fb_mobile_activate_app");
        }
    }

    /// <summary>
    /// 完成注册
    /// </summary>
    public void CallAppEventCompletedRegistration()
    {
        if (GameConfig.LANGUAGE != Language.JA)
        {
            FaceBookHelper.instance.logEvent("fb_mobile_complete_registration");
        }
    }

    /// <summary>
    /// 完成新手引导
    /// </summary>
    public void CallAppEventCompletedTutorial()
    {
        if (GameConfig.LANGUAGE != Language.JA)
        {
            FaceBookHelper.instance.logEvent("fb_mobile_tutorial_completion");
        }
    }

    /// <summary>
    /// 好评反馈
    /// </summary>
    /// <param name="numToRated">Number to rated.</param>
    public void CallAppEventRated(int numToRated)
    {
        if (GameConfig.LANGUAGE != Language.JA)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The rating number is sent under the fb_content_type key, not as the event's value.
            parameters["fb_content_type"] = numToRated; 
            FaceBookHelper.instance.logEvent("fb_mobile_rate", 0, parameters);
        }
    }

    /// <summary>
    /// 解锁成就
    /// </summary>
    public void CallAppEventUnlockedAchievement(int id,string type,string desc)
    {
        if (GameConfig.LANGUAGE != Language.JA)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The id, type and description are passed through unchanged as the achievement's
            // content parameters.
            parameters["fb_content_id"] = id;
            parameters["fb_content_type"] = type;
            parameters["fb_description"] = desc;
            FaceBookHelper.instance.logEvent("fb_mobile_achievement_unlocked", 0, parameters);
        }
    }

    /// <summary>
    /// 游戏中消费情况
    /// </summary>
    /// <param name="numOfDiamond">Number of diamonds.</param>
    public void CallAppEventSpentCredits(int numOfDiamond)
    {
        if (GameConfig.LANGUAGE != Language.JA)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters["fb_content_type"] = "Diamond";

            // The diamond count goes in as the event's numeric value, and the content type is
            // always the literal "Diamond".
            FaceBookHelper.instance.logEvent("fb_mobile_spent_credits", numOfDiamond, parameters);
        }
    }

    /// <summary>
    /// 真实购买数额统计
    /// </summary>
    public void CallAppEventPurchased(float cash)
    {
        if (GameConfig.LANGUAGE != Language.JA)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters["fb_currency"] = "USD";

            // The cash amount is the purchase value, always tagged with currency USD.
            FaceBookHelper.instance.logEvent("fb_mobile_purchase", cash, parameters);
        }
    }
}
