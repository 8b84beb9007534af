/*
 * Maps one notification's space-separated body to a call on the shared FaceBookAppEvent. The first
 * word picks the call, and the second word, defaulting to "0", is parsed as its number.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

// 游戏其它部分（升级、引导、评分、成就、消费、充值）发出 FB_APP_EVENT "类型 参数..."，转给 FaceBookAppEvent
public class FaceBookAppEventMediator : Mediator
{
    public const string FB_APP_EVENT = "FB_APP_EVENT";

    public FaceBookAppEventMediator() : base("FaceBookAppEventMediator") { }

    public override IList<string> ListNotificationInterests() { return new List<string> { FB_APP_EVENT }; }

    public override void HandleNotification(INotification n)
    {
        // A null body becomes "", which matches no case; unknown words are ignored the same way.
        string[] a = (n.Body + "").Split(' ');
        string arg = a.Length > 1 ? a[1] : "0";
        FaceBookAppEvent e = FaceBookAppEvent.Instance;
        switch (a[0])
        {
            case "level": e.CallAppEventLogEvent(); break;
            case "activate": e.CallAppEventActivatedApp(); break;
            case "registration": e.CallAppEventCompletedRegistration(); break;
            case "tutorial": e.CallAppEventCompletedTutorial(); break;
            case "rate": e.CallAppEventRated(int.Parse(arg)); break;
            // Example: "achievement 5 gold first" gives (5, "gold", "first"); missing words become
            // empty strings.
            case "achievement": e.CallAppEventUnlockedAchievement(int.Parse(arg), a.Length > 2 ? a[2] : "", a.Length > 3 ? a[3] : ""); break;
            case "spent": e.CallAppEventSpentCredits(int.Parse(arg)); break;
            // Invariant culture makes "9.99" parse the same on any locale; a non-number throws
            // here, as in the int.Parse calls.
            case "purchase": e.CallAppEventPurchased(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture)); break;
        }
    }
}
