/*
 * Shows one hero's damage as a number next to a bar that animates to that damage's share of the
 * largest damage. The layout component is looked up once and cached, and the bar and label getters
 * read through it.
 */
using UnityEngine;
using Dxx.Util;

public class HeroStatisticsItem : Repeater {
    private Layout_HeroStatisticsItem _mLayout;
    public HeroStatisticsItem() {
    }
    private Layout_HeroStatisticsItem _layout {
        get {
            // If the component is missing, the cache stays null and the lookup repeats on every
            // access.
            if (_mLayout == null) {
                _mLayout = this.GetComponent<Layout_HeroStatisticsItem>();
            }
            return _mLayout;
        }
    }
    public UISlider barHurt {
        get {
            return _layout.barHurt;
        }
    }
    public UILabel txtHurt {
        get {
            return _layout.txtHurt;
        }
    }
    public void UpdateContent(int hurt, int maxHurt) {
        txtHurt.text = hurt.ToString();
        barHurt.value = 0;
        // The guard avoids dividing by zero; for example hurt 50 and maxHurt 200 give a target of
        // 0.25.
        if (hurt > 0 && maxHurt > 0) {
            Pool.GetComponent<SmoothSlider>(barHurt).Do((float)hurt / (float)maxHurt, 1, null, true, false, false);
        } else {
            Pool.GetComponent<SmoothSlider>(barHurt).Do(0, 1, null, true, false, false);
        }
    }
}
