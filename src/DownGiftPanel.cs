/*
 * Runs an optional asset-bundle download (level 9, through VersionHelper) and, once it is done,
 * claims the reward of task 10000. _Init decides the starting state: if the download already
 * finished, the gift is claimed and the panel jumps to its done state. If a download is already
 * running, the same path as a click is reused so that the progress bar attaches to it.
 * _OnDownloadClick starts the download and a coroutine that polls the loaders every 0.2 s to
 * update the progress bar. VersionHelper's completion callback then claims the gift and swaps the
 * UI to the opened-box state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Basic.Data;
using Basic.Manager;
using Basic.Protocols;
using Basic.Managers;
using PureMVC.Patterns;

public class DownGiftPanel : Panel
{
    public enum Phase
    {
        Loading,
        Getting,
    }

    private Layout_DownGiftPanel _mLayout = null;

    /// <summary>
    /// Lazily caches the Layout_DownGiftPanel found on this same GameObject; every widget property
    /// below reads through it, so that component must be present.
    /// </summary>
    private Layout_DownGiftPanel _layout
    {
        get
        {
            if (_mLayout == null)
            {
                _mLayout = GetComponent<Layout_DownGiftPanel>();
            }
            return _mLayout;
        }
    }

    public UIButton _btnClose
    {
        get
        {
            return _layout._btnClose;
        }
    }

    public UIButton _btnDownload
    {
        get
        {
            return _layout._btnDownload;
        }
    }

    public UILabel message
    {
        get
        {
            return _layout.message;
        }
    }

    public UIProgressBar progressBar
    {
        get
        {
            return _layout.progressBar;
        }
    }

    public UILabel txtProcess
    {
        get {
            return _layout.txtProcess;
        }
    }

    public UISprite _goldBoxClose
    {
        get
        {
            return _layout._goldBoxClose;
        }
    }

    public UISprite _goldBoxOpen
    {
        get
        {
            return _layout._goldBoxOpen;
        }
    }


    /// <summary>
    /// No method of this class assigns _phase, so it stays Loading and _changeProgress always runs
    /// its body.
    /// </summary>
    private Phase _phase = Phase.Loading;
    #region implemented abstract members of Panel

    /// <summary>
    /// The close button stays hidden until _FinishDownload shows it; the mask still closes the
    /// panel in the meantime.
    /// </summary>
    protected override void _Init()
    {
        Pool.GetComponent<UIEventListener>(_btnClose).onClick += _OnBtnCloseClick;
        Pool.GetComponent<UIEventListener>(_btnDownload).onClick += _OnDownloadClick;
        Pool.GetComponent<UIEventListener>(this.Mask).onClick += _OnBtnCloseClick;
        _btnClose.gameObject.SetActive(false);
        bool isFinishDownload = VersionHelper.instance.IsFinishDownloadGift();

        if (isFinishDownload)
        {
            getGiftInTask();
            _FinishDownload();
        }
        else if (VersionHelper.instance.IsDownloading())
        {
            // The null argument is fine because the handler never reads its GameObject.
            _OnDownloadClick(null);
        }
    }

    protected void _OnBtnCloseClick(GameObject go)
    {
        PureMVC.Patterns.Facade.Instance.SendNotification(GameEvent.UI.HIDE_DOWN_GIFT_PANEL);
    }

    protected void _OnDownloadClick(GameObject go)
    {
        
        // Detaching first keeps repeated clicks from starting a second download; _FinishDownload
        // detaches again, and removing an absent delegate has no effect.
        Pool.GetComponent<UIEventListener>(_btnDownload).onClick -= _OnDownloadClick;

        message.gameObject.SetActive(false);

        progressBar.gameObject.SetActive(true);

        txtProcess.gameObject.SetActive(true);

        // The callback runs when VersionHelper reports the download complete. When the returned
        // list is null or empty, no progress coroutine is started.
        List<IBundleLoader> als = VersionHelper.instance.DownloadLevelAssetBundle(9, () =>
            {
                getGiftInTask();
                _FinishDownload();
            });
        if (als != null && als.Count>0)
        {
            StartLoadingPanel(als);
        }
	}

    //领取任务奖励
    private void getGiftInTask()
    {
        // The gift is claimed only if task 10000 appears in updateTask with a status other than
        // TASK_HAS_RECP. Otherwise a GUI_Alert is shown and no request is sent.
        int tid = 10000;
        bool isTask = false;
        foreach (var item in TaskManager.instance.updateTask)
        {
            if (item.id == tid && item.status != (int)TaskStatus.TASK_HAS_RECP)
            {
                isTask = true;
            }
        }
        
        if (!isTask)
        {
            GameObject alert = Pool.GetUI("GUI_Alert");
            Pool.GetComponent<Alert>(alert).content =
                OTManager.Get("task_finish_before");
            return;
        }

        TaskProxy taskProxy = Facade.Instance.RetrieveProxy(TaskProxy.NAME) as TaskProxy;

        //添加任务奖励标记
        Tasklist task = TaskManager.instance.GetTaskEntity(tid);
        // awardList is replaced only when the task entity exists; with award_exp 0 it becomes an
        // empty list, and with a null entity the previous list is left as is.
        if (task != null)
        {
            List<KeyValuePair<int, int>> kvList = new List<KeyValuePair<int, int>>();
            int id = (int)TaskRewardID.exp;
            if (task.award_exp > 0)
            {
                kvList.Add(new KeyValuePair<int, int>(id, task.award_exp));
            }
            taskProxy.awardList = kvList;
        }
        
        taskProxy.GetTask(new int[]{tid});
    }

    private void _FinishDownload()
    {
        // Sent before the null check, so the town info refreshes even when the panel's UI updates
        // are skipped.
        Facade.Instance.SendNotification(GameEvent.UI.UPDATE_TOWN_PLAYINFO);

        if (_btnDownload == null)
        {
            return;
        }

        Pool.GetComponent<UIEventListener>(_btnDownload).onClick -= _OnDownloadClick;

        _goldBoxClose.gameObject.SetActive(false);
        _goldBoxOpen.gameObject.SetActive(true);

        txtProcess.text = "100 %";

        progressBar.gameObject.SetActive(false);

        txtProcess.gameObject.SetActive(false);

        _btnClose.gameObject.SetActive(true);
    }

    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(_btnClose).onClick -= _OnBtnCloseClick;
        Pool.GetComponent<UIEventListener>(_btnDownload).onClick -= _OnDownloadClick;
        Pool.GetComponent<UIEventListener>(this.Mask).onClick -= _OnBtnCloseClick;
    }

    public void StartLoadingPanel(List<IBundleLoader> als) 
    {
        StartCoroutine(_changeProgress(als));
    }

    /// <summary>
    /// Resets the bar to 0 and re-reads progress every 0.2 s until every loader reports isLoadEnd,
    /// then forces the display to full.
    /// </summary>
    private IEnumerator _changeProgress(List<IBundleLoader> als)
    {
        if (_phase == Phase.Loading)
        {
            progressBar.value = 0;
            txtProcess.text = "0 %";
            
            while (!_IsAllLoaded(als))
            {
                var currentNum = _GetProcess(als);
                progressBar.value = currentNum;
                // For example, 0.4567 becomes 45.67, which format "#00.0" shows as "45.7 %"; 0.05
                // shows as "05.0 %".
                txtProcess.text = (currentNum * 100).ToString("#00.0") + " %";
                yield return new WaitForSeconds(0.2f);
            }

            txtProcess.text = "100 %";
            progressBar.value = 1;

        }
    }

    /// <summary>
    /// 加载完成是否
    /// </summary>
    /// <returns><c>true</c>, if all loaded <c>false</c> otherwise.</returns>
    /// <param name="als">Als.</param>
    private bool _IsAllLoaded(List<IBundleLoader> als)
    {
        // An empty list counts as fully loaded, since the loop never returns false.
        foreach (var item in als)
        {
            if (item.isLoadEnd == false)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 获取进度条显示的数字
    /// </summary>
    /// <returns>The process.</returns>
    /// <param name="als">Als.</param>
    private float _GetProcess(List<IBundleLoader> als)
    {
        // Progress is weighted by bundle size. Bundles of 100 and 300 at progress 0.5 and 1.0 give
        // (50 + 300) / 400 = 0.875. A zero total returns 0 instead of dividing by zero.
        uint totalSize = 0;
        float currentSize = 0;
        foreach (var item in als)
        {
            totalSize += item.versionBundle.size;
            currentSize  += item.versionBundle.size * item.GetProgress();
        }

        return totalSize>0? currentSize / totalSize : 0;
    }

    #endregion
    
}
