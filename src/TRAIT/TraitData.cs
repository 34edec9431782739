/*
 * TRAIT ActionSystem シグナル 
 * */

namespace TRAIT{
    //特性評価パラメータ
    public class TraitConditionData
    {
        /// <summary>
        /// The trait classes hold only public int or array fields with no checks, so their index
        /// and count values are not range-checked here.
        /// </summary>
        public int condNo;   //判定条件表番号
        public int condParam1;   //判定条件パラメーター１
        public int condParam2;   //判定条件パラメーター２
        public int condParam3;   //判定条件パラメーター３
        public int condParam4;   //判定条件パラメーター４
    }
    //ジャッジインデックス
    public class TraitJudgeInfo
    {
        public int condIndex;    //actor配列位置
        public int condNum;      //judgeMasterのデータ数
    }
    //シグナルパラメータ
    public class TraitJobData
    {
        public int jobNo;        //パラメーター処理番号
        public int jobParam1;    //パラメーター1
        public int jobParam2;    //パラメーター2
        public int jobParam3;    //パラメーター3
        public int jobParam4;    //パラメーター4
        public int jobNext;      //次処理番号

        /// <summary>
        /// Copies all six ints from job into this instance. Because they are value fields, the two
        /// objects stay independent afterwards. A null job throws NullReferenceException.
        /// </summary>
        public void Copy(TraitJobData job)
        {
            jobNo = job.jobNo;
            jobParam1 = job.jobParam1;
            jobParam2 = job.jobParam2;
            jobParam3 = job.jobParam3;
            jobParam4 = job.jobParam4;
            jobNext = job.jobNext;
        }
    }
    //シグナルの作動インデックスとジャッジの作動インデックス
    public class TraitActInfo
    {
        public int judgeIndex;   //ジャッジインデックス
        public int jobIndex;     //処理インデックス
    }
    public class TraitStrategyInfo
    {
        public int ID;           //トリガー
        public int actIndex;     //開始位置
        public int actNum;       //数
    }

    public class TraitInfo
    {
        /// <summary>
        /// The classes above are the element types of these five arrays. Each array is separate,
        /// and nothing here ties their lengths together.
        /// </summary>
        public TraitStrategyInfo[]  strategyInfos;
        public TraitActInfo[]       actInfos;
        public TraitJudgeInfo[]     judgeInfos;
        public TraitConditionData[] conds;
        public TraitJobData[]       jobs;
    }
}
