/*
 * Runs timed or per-frame callbacks from a MonoBehaviour's Update, with all job state kept in
 * static fields shared by every caller. AddJob, RemoveJob and Clear never touch the job dictionary
 * directly. They queue work that Update applies after running the jobs, so the dictionary is not
 * changed while it is enumerated, and a newly added job first runs on the following Update. Jobs
 * are keyed by their Action, so adding the same delegate again replaces the earlier entry. Each
 * Update counts a job down by one frame or by elapsed milliseconds, runs it as often as the
 * countdown allows, and retires it once its count runs out.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Job调度器
/// </summary>
public class JobScheduler : MonoBehaviour
{
    /// <summary>
    /// 间隔类型
    /// </summary>
    public enum EJobIntervalType
    {
        /// <summary>
        /// 按帧执行
        /// </summary>
        ByFrame,
        /// <summary>
        /// 按时间执行
        /// </summary>
        ByTime,
    }

    /// <summary>
    /// JOB执行数据
    /// </summary>
    private class JobData
    {
        /// <summary>
        /// 需要执行的动作
        /// </summary>
        public Action JobAction;

        /// <summary>
        /// 间隔类型
        /// </summary>
        public EJobIntervalType JobIntervalType;

        /// <summary>
        /// 间隔时间
        /// </summary>
        public int Interval;

        /// <summary>
        /// 剩余执行次数(-1为无限执行)
        /// </summary>
        public int LeftExecuteCount;

        /// <summary>
        /// 剩余等待时间
        /// </summary>
        public int LeftInterval;

        /// <summary>
        /// 移除标记
        /// </summary>
        public bool RemoveFlag;

        /// <summary>
        /// 完成回调函数
        /// </summary>
        public Action FinishCallback;
    }

    /// <summary>
    /// Job储存字典
    /// </summary>
    static Dictionary<Action, JobData> _jobDict = new Dictionary<Action, JobData>();

    /// <summary>
    /// 临时Job添加表
    /// </summary>
    static List<JobData> _tempJobToAddList = new List<JobData>();

    /// <summary>
    /// 临时Job移除表
    /// </summary>
    static List<Action> _tempJobToRemoveList = new List<Action>();

    /// <summary>
    /// 清除标志
    /// </summary>
    static bool _clearFlag = false;

    /// <summary>
    /// 上一次记录时间
    /// </summary>
    int _lastRealTime;

    /// <summary>
    /// 当前正在执行的JOB
    /// </summary>
    static JobData _curExecuteJobData = null;

    /// <summary>
    /// 添加Job
    /// </summary>
    /// <param name="job">Job回调函数</param>
    /// <param name="intervalType">间隔类型</param>
    /// <param name="interval">时间间隔</param>
    /// <param name="executeCount">执行次数,-1无限次</param>
    /// <param name="finishCallback">执行次数达到后执行的回调函数</param>
    /// <param name="immediatelyExcute">立即执行</param>
    public static void AddJob(Action job, EJobIntervalType intervalType = EJobIntervalType.ByFrame, int interval = -1, int executeCount = 1, Action finishCallback = null, bool immediatelyExcute = false)
    {
        #region 时间检查

        // A missing or nonpositive interval becomes one frame for ByFrame jobs or 1000 ms for
        // ByTime jobs.
        if (interval <= 0)
        {
            if (intervalType == EJobIntervalType.ByFrame)
            {
                interval = 1;
            }
            else
            {
                interval = 1000;
            }
        }

        // Counts below -1 become -1, which means unlimited. Update never decrements a count of 0
        // either, so such a job also runs without limit.
        if (executeCount < -1)
        {
            executeCount = -1;
        }

        #endregion

        JobData data = new JobData();
        data.JobAction = job;
        data.JobIntervalType = intervalType;
        data.Interval = interval;
        data.LeftExecuteCount = executeCount;
        // With immediatelyExcute the countdown starts at 0, so the job runs on its first Update.
        // For a ByFrame job with interval 1, the countdown goes from 0 to -1, runs, rises to 0 and
        // runs again, giving two runs in that frame when the count allows.
        data.LeftInterval = immediatelyExcute ? 0 : interval;
        data.FinishCallback = finishCallback;
        _tempJobToAddList.Add(data);
    }

    /// <summary>
    /// 移除Job
    /// </summary>
    /// <param name="job"></param>
    public static void RemoveJob(Action job)
    {
        // Removal is only queued here and applied by Update after the job pass. Removing from the
        // dictionary while Update enumerates it would throw.
        _tempJobToRemoveList.Add(job);
    }

    /// <summary>
    /// 移除当前正在执行的Job
    /// </summary>
    public static void RemoveCurrentJob()
    {
        // This only has an effect while a job's action is running, when _curExecuteJobData points
        // at it. The flag is acted on right after that run.
        if (_curExecuteJobData != null)
        {
            _curExecuteJobData.RemoveFlag = true;
        }
        else
        {
            TKLog.LogError("RemoveCurrentJob Error");
            return;
        }
    }

    /// <summary>
    /// 清除所有Job
    /// </summary>
    public static void Clear()
    {
        // Applied at the end of the next Update, after that frame's jobs have run. It also
        // discards adds and removals queued earlier.
        _clearFlag = true;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        // Seeds the clock so that the first Update measures the time since Start.
        _lastRealTime = (int)(Time.realtimeSinceStartup * 1000);
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        // Real time in whole milliseconds, unaffected by Time.timeScale.
        int currentRealTime = (int)(Time.realtimeSinceStartup * 1000);
        int elapsedMs = currentRealTime - _lastRealTime;

        //执行JOB
        var itrJobs = _jobDict.GetEnumerator();
        while (itrJobs.MoveNext())
        {
            var pair = itrJobs.Current;
            JobData data = pair.Value;

            //减少时间
            if (data.JobIntervalType == EJobIntervalType.ByFrame)
            {
                --data.LeftInterval;
            }
            else
            {
                // ByTime example: with interval 100, a countdown of 100 and a 350 ms frame, the
                // countdown drops to -250. The loop below then runs the job at -250, -150 and -50
                // and stops at 50, catching up with three runs.
                data.LeftInterval -= elapsedMs;
            }

            //循环执行
            while (data.LeftInterval <= 0)
            {
                //执行一次回调函数
                try
                {
                    // Set for the duration of the call so that RemoveCurrentJob can mark this job.
                    _curExecuteJobData = data;
                    data.JobAction();
                }
                catch (Exception exp)
                {
                    TKLog.LogError(exp.StackTrace + exp.Message);
                    // A throwing job is queued for removal, but the rest of this pass still counts
                    // it down and may run it again in the same loop.
                    RemoveJob(data.JobAction);
                }
                finally
                {
                    _curExecuteJobData = null;
                }

                //减少执行次数
                if (data.LeftExecuteCount > 0)
                {
                    // Only positive counts are decremented, so -1 jobs never finish. When the
                    // count reaches 0, the job is queued for removal and its finish callback runs
                    // once.
                    --data.LeftExecuteCount;
                    if (data.LeftExecuteCount <= 0)
                    {
                        //移除Job
                        RemoveJob(data.JobAction);

                        //执行完成回调
                        if (data.FinishCallback != null)
                        {
                            try
                            {
                                data.FinishCallback();
                            }
                            catch (Exception exp)
                            {
                                TKLog.LogError(exp.StackTrace + exp.Message);
                            }
                        }
                        // Stops further catch-up runs for a finished job.
                        break;
                    }
                }
                // Checked after each run, so a job that removes itself runs no more in this frame.
                if (data.RemoveFlag)
                {
                    //移除Job
                    RemoveJob(data.JobAction);
                    break;
                }

                // The interval is added to the leftover value instead of replacing it, so
                // overshoot carries into the next countdown and the average rate holds.
                data.LeftInterval += data.Interval;
            }
        }

        //检查移除Job
        if (_tempJobToRemoveList.Count > 0)
        {
            // Removals are applied before additions, so a job both removed and re-added in the
            // same frame stays registered with its new data.
            for (int i = 0; i < _tempJobToRemoveList.Count; ++i)
            {
                if (_jobDict.ContainsKey(_tempJobToRemoveList[i]))
                {
                    _jobDict.Remove(_tempJobToRemoveList[i]);
                }
            }
            _tempJobToRemoveList.Clear();
        }

        //检查添加Job
        if (_tempJobToAddList.Count > 0)
        {
            for (int i = 0; i < _tempJobToAddList.Count; ++i)
            {
                JobData data = _tempJobToAddList[i];
                if (_jobDict.ContainsKey(data.JobAction))
                {
                    // Replacing an existing entry resets its countdown and remaining count.
                    _jobDict[data.JobAction] = data;
                }
                else
                {
                    _jobDict.Add(data.JobAction, data);
                }
            }
            _tempJobToAddList.Clear();
        }

        //执行清除
        if (_clearFlag)
        {
            // Clear runs last, so jobs added during this frame are dropped as well.
            _clearFlag = false;

            _jobDict.Clear();
            _tempJobToAddList.Clear();
            _tempJobToRemoveList.Clear();
        }

        // Stored so that the next Update counts only the time since this one.
        _lastRealTime = currentRealTime;
    }
}
