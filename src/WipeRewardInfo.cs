/*
 * A popup panel that shows a reward's name, description, sell price and icon. Clicking the mask
 * closes it. _Init subscribes the mask click handler and _Dispose removes the same handler, so the
 * two calls must stay paired or repeated inits stack duplicate handlers.
 */
using Dxx.Util;
using UnityEngine;

public class WipeRewardInfo : Panel {
    private Layout_WipeRewardInfo _mLayout;
    public WipeRewardInfo() {
    }
    private Layout_WipeRewardInfo _layout {
        get {
            if (_mLayout == null) {
                _mLayout = this.GetComponent<Layout_WipeRewardInfo>();
            }
            return _mLayout;
        }
    }
    public UILabel txtItemName {
        get {
            return _layout.txtItemName;
        }
    }
    public UISprite pngItemIcon {
        get {
            return _layout.pngItemIcon;
        }
    }
    public UISprite pngItemGrade {
        get {
            return _layout.pngItemGrade;
        }
    }
    public UILabel txtItemDes {
        get {
            return _layout.txtItemDes;
        }
    }
    public UILabel txtItemPrice {
        get {
            return _layout.txtItemPrice;
        }
    }
    public UISprite imgPart {
        get {
            return _layout.imgPart;
        }
    }
    protected override void _Init() {
        // Both hooks skip a panel without a mask, so nothing is subscribed or removed there.
        if (Mask != null) {
            Pool.GetComponent<UIEventListener>(Mask).onClick += _OnMaskClick;
        }
    }
    protected override void _Dispose() {
        if (Mask != null) {
            Pool.GetComponent<UIEventListener>(Mask).onClick -= _OnMaskClick;
        }
    }
    private void _OnMaskClick(GameObject go) {
        ToClosePanel();
    }
    public void UpdateWipeRewardInfo(GoodsEntity rewardInfo) {
        // A null reward only logs and returns, so the previous reward's text stays on screen.
        if (rewardInfo == null) {
            Log.Debug("rewardInfo为空");
            return;
        }
        // For type 7 the description is built by ItemManager from the item id instead of being
        // taken from desc1.
        if (rewardInfo.type == 7) {
            txtItemDes.text = ItemManager.instance.ParsePropertiesString(rewardInfo.id);
        } else {
            txtItemDes.text = rewardInfo.desc1;
        }
        txtItemName.text = rewardInfo.goods_name;
        txtItemPrice.text = rewardInfo.sell_price.ToString();
        // The part image is reset to hidden before SetItemSprite receives it, so a state left by
        // an earlier reward does not carry over unless that call changes it.
        imgPart.gameObject.SetActive(false);
        UIUtil.SetItemSprite(pngItemIcon, pngItemGrade, imgPart, rewardInfo);
    }
}
