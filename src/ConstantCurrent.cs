/*
 * Runs a per-channel constant-current loop: each ConstCurrent call rebuilds per-channel voltage
 * and current from the latest pin readings. It then runs undercurrent protection, which can switch
 * off power pins. After a short settling count, it moves three control-pin voltages per channel
 * toward a target current and sends them to the driver. Pin wiring comes from the CombPinFileName
 * setter, targets and the enable flag from UpdatePattern or setPatternMode, and the power state
 * from Power_sw, which together set the shared fields vols, currents, OutPutColorPinVoltage, allON
 * and powerOnDelay. Each change is appended to an in-memory table that is exported in the
 * background, and AutoChangePattern advances patterns on a schedule taken from the recipe table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using CommonLib.IO;
using CommonLib.LOG;
using PGWrapper;

namespace PGEDITOR3
{
    /// <summary>
    /// One instance holds the state of all channels, and its methods take no locks; the only
    /// background work is the export started in SaveDataTable.
    /// </summary>
    public class ConstantCurrent
    {
        //恒流版的 dtCSV 本身用来当作缓存
        private DataTable dtCSV;
        /// <summary>
        /// Fixed channel count that sizes gDestCurrent, ColorCtrlPIN, OutPutColorPinVoltage and the
        /// per-channel CSV columns, whatever number of channels the pin file defines.
        /// </summary>
        private const int MaxChannel = 10;
        /// <summary>
        /// Bounds, in volts, for every control-pin voltage after an adjustment step; UCP also
        /// drives a failed channel's pins to MAXVOLTAGE.
        /// </summary>
        private const int MAXVOLTAGE = 7;
        private const int MINVOLTAGE = 0;
        /// <summary>
        /// Gain in volts per mA of current error: a 40 mA shortfall gives 40 × 0.004 = 0.16 V,
        /// before the ±0.8 V step limit in AdjRoutine.
        /// </summary>
        private const float K = 0.004f;

        /// <summary>
        /// Target current per channel in mA, compared with the summed N-pin current; setDestCurrent
        /// writes the same value into every entry.
        /// </summary>
        public float[] gDestCurrent;//外部由设置文件设置
        /// <summary>
        /// Master switch: when false, AdjRoutine does nothing and UpdatePattern leaves the pattern
        /// mode unchanged.
        /// </summary>
        public bool EN;

        public ConstantCurrent()
        {
            gDestCurrent = new float[MaxChannel];
            ColorCtrlPIN = new int[MaxChannel, 3];
            // Each channel gets its own three-element array, one voltage per control pin, in the
            // same order as the columns of ColorCtrlPIN.
            OutPutColorPinVoltage = Enumerable.Range(0, MaxChannel).Select(i => new float[3]).ToArray();
            dtCSV = new DataTable();
            for (int i = 0; i < MaxChannel; i++)
                for (int j = 0; j < 4; j++) dtCSV.Columns.Add(colNames[j] + i);
            dtCSV.Columns.Add("状态");
            dtCSV.Columns.Add("Time");
            dtCSV.Columns.Add("PatternName");
        }

        //串并/背靠背选择时调用的配置函数
        public int[,] ColorCtrlPIN { get; private set; }
        /// <summary>
        /// Last known or commanded voltage per channel and control pin: seeded from measurements by
        /// GetRGBPinVoltage, changed by AdjRoutine and UCP, and sent to the driver by ConstCurrent.
        /// </summary>
        public float[][] OutPutColorPinVoltage { get; private set; }
        /// <summary>
        /// Transposes the configured array, indexed [pin, channel], into ColorCtrlPIN's [channel,
        /// pin] layout; the input must be at least 3 by MaxChannel or indexing throws.
        /// </summary>
        public void SetColorCtrlPIN(int[,] RGBPINArray)
        {
            for (int i = 0; i < ColorCtrlPIN.GetLength(0); i++)
            {
                for (int j = 0; j < ColorCtrlPIN.GetLength(1); j++)
                {
                    ColorCtrlPIN[i, j] = RGBPINArray[j, i];//提示宽8 恒流11 i j 要反过来

                }
            }
        }
        /// <summary>
        /// Keys are channel indices 0..n-1 in pin-file order; each value lists the P-side power
        /// pins of that channel, whose power bits UCP may clear.
        /// </summary>
        public Dictionary<int, int[]> dicPowerP = new Dictionary<int, int[]>();//通道号对应的Pin序号 
        /// <summary>
        /// The N-side pins carry the return current summed per channel, and dicPowerN.Count sets
        /// how many channels are measured and adjusted.
        /// </summary>
        public Dictionary<int, int[]> dicPowerN = new Dictionary<int, int[]>();//通道号对应的Pin序号

        /// <summary>
        /// Per-channel P-minus-N voltage and absolute current, replaced with new arrays by every
        /// UpdateConstCurrentInfo call and null before the first one.
        /// </summary>
        private float[] vols;
        private float[] currents;
        //接受实时电压电流数据，内部进行恒流计算来调整输出
        public bool isEnable; //当前Pattern的恒流模式是否生效
        private string combPinFileName;
        /// <summary>
        /// Setting the name reloads the pin layout, clears the cached log rows and turns
        /// constant-current mode off, so adjustment resumes only after a new pattern mode is set.
        /// </summary>
        public string CombPinFileName
        {
            get { return combPinFileName; }
            set
            {
                combPinFileName = value;
                CombinePIN pin = CombinePIN.InitConfig(combPinFileName);
                SetColorCtrlPIN(pin.RGBPINArray);//转换
                SetPowerPin(pin.PowerPINArray);
                dtCSV.Rows.Clear();
                isEnable = false; //串并模式切换时,亦关闭恒流
            }
        }

        /// <summary>
        /// Index 0 holds the P-side pin groups and index 1 the N-side groups, one group per
        /// channel; a null side keeps its old dictionary, otherwise it is cleared and refilled with
        /// keys 0..n-1.
        /// </summary>
        private void SetPowerPin(int[][][] powerPINArray)
        {
            int[][] p = powerPINArray[0];
            int[][] n = powerPINArray[1];
            if (n != null)
            {
                dicPowerN.Clear();
                for (int i = 0; i < n.GetLength(0); i++)
                {
                    dicPowerN.Add(i, n[i]);
                }
            }
            if (p != null)
            {
                dicPowerP.Clear();
                for (int i = 0; i < p.GetLength(0); i++)
                {
                    dicPowerP.Add(i, p[i]);
                }
            }
        }

        /// <summary>
        /// Returns false for channels without N-side pins, leaving the ref arguments unchanged; any
        /// exception, such as reading before the arrays exist, is logged and also yields false.
        /// </summary>
        private bool GetVoltageCurrent(int channel, ref float voltageP, ref float sumcurrent)
        {
            bool enable = false;
            try
            {
                if (dicPowerN.ContainsKey(channel))
                {
                    voltageP = vols[channel];
                    sumcurrent = currents[channel];
                    enable = true;
                }
            }
            catch (Exception ex)
            {
                LogStorage.Logs.Add(LogLevel.ERROR, ex.Message + ex.StackTrace);

            }
            return enable;
        }
        public string CurrentPatternName;

        /// <summary>
        /// Runs one proportional step per channel and returns whether any pin voltage changed; it
        /// needs EN, a non-zero power bitmap and isEnable.
        /// </summary>
        public bool AdjRoutine()
        {
            bool performed = false;
            if (!EN || allON == 0) return false;
            if (isEnable)  //总开关及当前恒流开启时才进行
            {
                int channel = 0;
                for (channel = 0; channel < dicPowerN.Count; channel++)
                {
                    float currentSum = 0.0f;
                    float VP = 0.0f; //按通道P pin的电压
                    bool ret = GetVoltageCurrent(channel, ref VP, ref currentSum);
                    if (ret)
                    {
                        // Channels with at most 0.5 V or at most 2 mA count as not driven and only
                        // feed the low-current warning.
                        if (VP > 0.5f && currentSum > 2)
                        {
                            float CurrentDiff = gDestCurrent[channel] - currentSum;
                            if (Math.Abs(CurrentDiff) > 5) //小于5ma的不调
                            {
                                // Example: target 100 mA and measured 60 mA give a 40 mA error, so
                                // adjv = 0.16 V and each pin drops by 0.16 V; a 300 mA error gives
                                // 1.2 V, clamped to 0.8 V.
                                float adjv = CurrentDiff * K;
                                const float MaxStep = 0.8f;
                                if (adjv > MaxStep) adjv = MaxStep;
                                if (adjv < -MaxStep) adjv = -MaxStep;
                                for (int k = 0; k < 3; k++)
                                {
                                    // A pin already above 6 V is not raised further this round, but
                                    // it can still be lowered; the clamp to MAXVOLTAGE only matters
                                    // for pins that rise past 6 during this step.
                                    if (OutPutColorPinVoltage[channel][k] > 6 && adjv < 0) continue; //耐压6伏
                                    // The control voltage moves opposite to the error: a current
                                    // below target lowers every pin, a current above target raises
                                    // them.
                                    OutPutColorPinVoltage[channel][k] -= adjv;
                                    if (OutPutColorPinVoltage[channel][k] > MAXVOLTAGE) OutPutColorPinVoltage[channel][k] = MAXVOLTAGE;
                                    if (OutPutColorPinVoltage[channel][k] < MINVOLTAGE) OutPutColorPinVoltage[channel][k] = MINVOLTAGE;//负压总为0
                                }
                                performed = true;
                            }
                        }
                        else
                        {
                            // The warning is logged once and re-armed only when a non-driven
                            // channel reads 3 mA or more, or when setPatternMode resets the flag.
                            if (currentSum < 3)
                            {
                                if (!CurrentLowFlag)
                                {
                                    CurrentLowFlag = true;
                                    LogStorage.Logs.Add(LogLevel.WARNING, "输出电流很低,负载开路?如果不是,重新下载Pattern");
                                }
                            }
                            else
                            {
                                CurrentLowFlag = false;
                            }
                        }
                    }
                }
                // Only passes that changed something are logged, so the table holds the initial
                // row plus one row per adjustment.
                if (performed) DataTableAddLog(false);
            }
            return performed;
        }
        /// <summary>
        /// One flag for all channels, so a warning for one channel silences the warning for the
        /// others until it is re-armed.
        /// </summary>
        bool CurrentLowFlag = false;
        private void setDestCurrent(float DestCurrent)
        {
            for (int i = 0; i < MaxChannel; i++)//兼容16 连接板
            {
                gDestCurrent[i] = DestCurrent;
            }
        }
        //切图时调用
        public void setPatternMode(string PatternName, bool isEnable, float DestCurrent)
        {
            CurrentPatternName = PatternName;
            this.isEnable = isEnable;
            CurrentLowFlag = false;
            setDestCurrent(DestCurrent);
            LogStorage.Logs.Add(LogLevel.INFO, $"切图为{PatternName},恒流模式：{(isEnable ? "启用" : "不启用")},目标电流为{DestCurrent}");
        }


        /// <summary>
        /// Handle of the running export, which SaveDataTable checks so that a new export starts
        /// only when none is running.
        /// </summary>
        Task<bool> taskSaveDt;
        /// <summary>
        /// Bitmap of power pins that are on: all ones after Power_sw(true), 0 when off, with bits
        /// of failed channels' pins cleared by UCP.
        /// </summary>
        private ulong allON = 0;
        public PG_Wrapper drv;//驱动
        /// <summary>
        /// Counted down once per ConstCurrent call inside UCPPowerDt; ConstCurrent uses it to delay
        /// capture and adjustment.
        /// </summary>
        int powerOnDelay = 0;
        /// <summary>
        /// Number of consecutive UCPPowerDt passes that found a channel under the UCP limit.
        /// </summary>
        int UCPSureCnt = 0;
        int UCPMaxCnt = 5;
        /// <summary>
        /// Start time that AutoChangePattern adds recipe durations to.
        /// </summary>
        DateTime datetimePowerON;
        /// <summary>
        /// Recipe table: UCPPowerDt reads its NAME and UCPCurrent columns, and AutoChangePattern
        /// reads the Time column of each row in pattern order.
        /// </summary>
        public DataTable dtSelectRecipe = null;
        private string[] colNames = { "Pin1_V_", "Pin2_V_", "Pin3_V_", "当前电流Ima", "Time" };
        /// <summary>
        /// 切Pattern时调用，将powerOnDelay置位延时加载
        /// </summary>
        /// <param name="dtSelectRecipe">方案表
        /// 里面调用了setPatternMode(string PatternName, bool isEnable, float DestCurrent)</param>
        /// <param name="currentPattern">当前Pattern名称</param>
        public void UpdatePattern(DataTable dtSelectRecipe, string currentPattern)
        {
            // The delay is set before the EN check, so capture and the adjustment pause happen
            // even when the recipe lookup is skipped.
            powerOnDelay = 3;
            try
            {


                if (!EN) return;
                // Single quotes are doubled so the name is a valid filter literal; a null name
                // matches rows whose Name is empty.
                var recipeRows = dtSelectRecipe.Select("[Name]='" + (currentPattern ?? string.Empty).Replace("'", "''") + "'");
                if (recipeRows.Count() > 0)
                {
                    // Only the exact text True enables the mode, and only the first matching row
                    // is read.
                    bool currentPatternMode = recipeRows[0]["恒流模式"].ToString() == "True";
                    float DestCurrent = 0;
                    // A value that fails to parse leaves DestCurrent at 0.
                    float.TryParse(recipeRows[0]["恒流电流"].ToString(), out DestCurrent);

                    setPatternMode(currentPattern, currentPatternMode, DestCurrent);
                }
            }
            catch (Exception ex)
            {
                LogStorage.Logs.Add(LogLevel.WARNING, ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// bAdd marks the row as the initial state captured by GetRGBPinVoltage; each call appends
        /// a row and asks for an export of the whole table.
        /// </summary>
        private void DataTableAddLog(bool bAdd)
        {
            DataRow dr = dtCSV.NewRow();
            int i, j;
            string colname = string.Empty;
            for (i = 0; i < OutPutColorPinVoltage.GetLength(0); i++)
            {
                int kmax = OutPutColorPinVoltage[i].GetLength(0);
                for (j = 0; j < kmax; j++)
                {
                    colname = colNames[j] + i;
                    dr[colname] = OutPutColorPinVoltage[i][j].ToString("F3");
                }
                colname = colNames[3] + i;
                // currents has one entry per channel in the pin file, so current columns of
                // channels beyond that stay empty.
                if (i < currents.Length) dr[colname] = currents[i].ToString("F1");//各屏总电流,1位小数位够了(28毫安,延伸到10个也可控制在0.7脉宽以内)
            }
            if (bAdd) dr["状态"] = "初始状态";
            dr["Time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            dr["PatternName"] = CurrentPatternName;
            dtCSV.Rows.Add(dr);
            SaveDataTable(dtCSV);

        }

        private void SaveDataTable(DataTable dtCSV)
        {
            // At most one export runs at a time; a row added while one is running is written by
            // the next export. The background task writes a copy, so the cached table can change
            // while it runs.
            if (taskSaveDt == null || taskSaveDt.IsCompleted)
            {
                DataTable copy = dtCSV.Copy();
                taskSaveDt = Task.Run(() =>
                {
                    // The file name depends only on the date, so every export on the same day uses
                    // the same name.
                    ExcelFileHelper.ExportToExcel(copy, "恒流", string.Format("{0}_恒流调节.xls", DateTime.Now.ToLongDateString()));
                    return true;
                });
            }
        }

        /// <summary>
        /// Seeds OutPutColorPinVoltage from the measured voltage on each channel's control pins, so
        /// adjustment starts from the real output, then logs that as the initial row; skipped when
        /// the mode is off.
        /// </summary>
        private void GetRGBPinVoltage(PowerInfo SignalInfo)
        {
            if (!isEnable) return;
            int i, j;
            int ctrlpin = 0;
            try
            {
                for (i = 0; i < OutPutColorPinVoltage.GetLength(0); i++)
                {
                    int kmax = OutPutColorPinVoltage[i].GetLength(0);
                    for (j = 0; j < kmax; j++)
                    {
                        ctrlpin = ColorCtrlPIN[i, j];
                        //取实控电压值
                        float v = SignalInfo.vol_cur[ctrlpin].Voltage;
                        OutPutColorPinVoltage[i][j] = v;
                    }
                }
                DataTableAddLog(true);//记录一次开始时的信息

            }
            catch (Exception ex)
            {
                LogStorage.Logs.Add(LogLevel.ERROR, ex.Message + ex.StackTrace);

            }
        }

        /// <summary>
        /// powerOnDelay is decremented inside UCPPowerDt before it is tested here: after
        /// UpdatePattern sets 3, the first call does nothing, the second captures pin voltages, the
        /// third runs AdjRoutine, and UCP checks resume on the fourth.
        /// </summary>
        public void ConstCurrent(PowerInfo powerInfo, PowerInfo SignalInfo)
        {
            UpdateConstCurrentInfo(powerInfo);
            UCPPowerDt();
            if (powerOnDelay > 0)
            {
                if (powerOnDelay == 1) GetRGBPinVoltage(SignalInfo);
                return;
            }
            if (AdjRoutine())
            {
                int n = ColorCtrlPIN.GetLength(0);
                int m = ColorCtrlPIN.GetLength(1);
                int[] pins = new int[n * m];
                // BlockCopy reads the rectangular array row by row, three pins per channel, which
                // is the same order in which volts is filled below.
                System.Buffer.BlockCopy(ColorCtrlPIN, 0, pins, 0, Marshal.SizeOf(typeof(int)) * n * m);
                float[] volts = new float[n * m];
                int idx = 0;
                for (int i = 0; i < OutPutColorPinVoltage.GetLength(0); i++)
                {
                    for (int j = 0; j < OutPutColorPinVoltage[i].GetLength(0); j++)
                    {
                        volts[idx] = OutPutColorPinVoltage[i][j];
                        idx++;
                    }
                }
                // Voltages of all channels are sent together, including channels not adjusted in
                // this pass.
                drv.SetDCVoltage(pins, volts);
                LogStorage.Logs.Add(LogLevel.INFO, "恒流调整");
            }
        }

        /// <summary>
        /// 按屏汇总电压与电流
        /// </summary>
        /// <param name="powerInfo"></param>
        private void UpdateConstCurrentInfo(PowerInfo powerInfo)
        {
            int pinCount = powerInfo.vol_cur.Count();
            float[] voltages = new float[pinCount];
            float[] currents = new float[pinCount];
            for (int i = 0; i < pinCount; i++)
            {
                voltages[i] = powerInfo.vol_cur[i].Voltage;
                currents[i] = powerInfo.vol_cur[i].Current;
            }
            float[] newVol = new float[dicPowerN.Count];
            float[] newCur = new float[dicPowerN.Count];
            foreach (var ch in dicPowerN)
            {
                int cnt = ch.Value.Count();
                for (int i = 0; i < cnt; i++)
                {
                    // Example: N pins reading -30 and -25 mA sum to -55, stored as 55.
                    newCur[ch.Key] = newCur[ch.Key] + currents[ch.Value[i]];
                }
                newCur[ch.Key] = Math.Abs(newCur[ch.Key]);//回流为负
            }

            // Voltage uses only the first P and the first N pin of each channel, each through
            // DeadQueue.Average; channels missing either side stay at 0 V, so AdjRoutine and UCP
            // treat them as not driven.
            for (int i = 0; i < dicPowerN.Count; i++)
            {
                if (!dicPowerN.ContainsKey(i) || !dicPowerP.ContainsKey(i)) continue;
                if (dicPowerN[i].Count() == 0 || dicPowerP[i].Count() == 0) continue;
                if (voltages.Count() > dicPowerN[i][0])
                {
                    float V1 = DeadQueue.Average(voltages, dicPowerP[i][0], 20);
                    float V2 = DeadQueue.Average(voltages, dicPowerN[i][0], 20);
                    newVol[i] = V1 - V2;
                }
            }
            // Both arrays are replaced together, so each is sized to dicPowerN.Count.
            this.vols = newVol;
            this.currents = newCur;
        }

        /// <summary>
        /// While powerOnDelay is positive this only counts down; otherwise it reads the UCP limit
        /// from the recipe rows of the driver's current pattern and flags each driven channel whose
        /// current is below it.
        /// </summary>
        private void UCPPowerDt()
        {
            try
            {
                if (powerOnDelay > 0)
                {
                    powerOnDelay--;
                    return;
                }
                uint pattern = drv.Pattern;//当前方案
                string[] names = drv.PatternNames;
                if (names.Count() <= pattern) return;
                if (names.Count() == 0) return;
                string PatternName = names[pattern];//当前方案的名称
                var rows = from Row in dtSelectRecipe.AsEnumerable()
                           where Row.Field<string>("NAME").Contains(PatternName)//不是完全匹配,可能包括A了
                           select Row;
                // When several rows match, the last one decides, and a row that fails to parse
                // sets 0; with a limit of 0 nothing is flagged, because currents are absolute
                // values.
                float Result = 0;
                foreach (DataRow r in rows)
                {
                    float.TryParse(r["UCPCurrent"].ToString(), out Result);
                }
                int i = 0;
                float v = 0;
                string err = string.Empty;
                ulong powertmp = allON;
                for (i = 0; i < currents.Count(); i++)
                {
                    float voltageP = vols[i];
                    float current = currents[i];
                    v = Math.Abs(voltageP);//mled
                    if (v > 0.5)
                    {
                        // Together with the test above, a channel counts only when its voltage
                        // magnitude exceeds 1 V.
                        if (current < Result && v > 1) //可能测量值偏差。对比输出电压
                        {
                            foreach (int j in dicPowerN[i])
                            {
                                // Bits are cleared in the working copy, not in allON, so nothing
                                // is switched until the count check below confirms the fault.
                                powertmp &= ~(1UL << j);
                            }
                            foreach (int j in dicPowerP[i])
                            {
                                powertmp &= ~(1UL << j);
                            }
                            if (UCPSureCnt > UCPMaxCnt)//确认UCP异常 DS2017v21b 
                            {
                                err = string.Format("屏幕{0}总电流{1}mA 发生 UCP错误,关闭该通道输出", i + 1, current);
                                LogStorage.Logs.Add(LogLevel.ERROR, err);
                                // On the confirming pass the channel's control pins are also set
                                // to MAXVOLTAGE; they reach the driver the next time ConstCurrent
                                // sends voltages.
                                for (int k = 0; k < 3; k++)
                                    OutPutColorPinVoltage[i][k] = MAXVOLTAGE;
                            }
                        }
                    }
                }
                // UCPSureCnt is only bumped here when at least one channel is under the limit and
                // reset by a pass with none, so power is cut only after more than UCPMaxCnt such
                // passes in a row; the post-increment compares the old count.
                if (powertmp == allON) UCPSureCnt = 0;
                // Example with UCPMaxCnt 5: flagged passes see old counts 0 through 6, and the
                // seventh in a row switches the pins off.
                if (powertmp != allON && UCPSureCnt++ > UCPMaxCnt)
                {
                    //允许操作Power控制引脚SW位图
                    drv.Power_SW(powertmp);
                    // allON keeps the reduced bitmap, so clearing bits that are already cleared
                    // leaves powertmp equal to allON and does not count as a new fault.
                    allON = powertmp;  //提示关闭
                    UCPSureCnt = 0;
                    return;
                }
            }
            catch (Exception ex)
            {
                LogStorage.Logs.Add(LogLevel.ERROR, ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Moves to the next pattern once the power-on time plus the durations of all rows up to
        /// the current pattern has passed; does nothing while power is off.
        /// </summary>
        public void AutoChangePattern()
        {
            if (dtSelectRecipe != null)
            {
                if (allON == 0) return;
                if (dtSelectRecipe.Rows.Count > 0)
                {
                    DateTime offtime = datetimePowerON;
                    //显示并标记当前行
                    uint x = drv.Pattern;
                    string currenttime = "";
                    // Example: power on at 10:00, rows 0:30:00 and 1:00:00 and current pattern 1
                    // give a switch time of 11:30; a zero duration adds one day and text not in
                    // h:m:s form adds nothing.
                    for (int i = 0; i <= x; i++)
                    {
                        if (i > dtSelectRecipe.Rows.Count - 1)
                        {
                            break;
                        }
                        currenttime = dtSelectRecipe.Rows[i]["Time"].ToString();
                        string[] arrtime = currenttime.Split(':');
                        TimeSpan ts = new TimeSpan(0);
                        if (arrtime.Count() == 3)
                        {
                            int h = 0;
                            int.TryParse(arrtime[0], out h);
                            int m = 0;
                            int.TryParse(arrtime[1], out m);
                            int s = 0;
                            int.TryParse(arrtime[2], out s);
                            ts = new TimeSpan(h, m, s);
                            if (ts > TimeSpan.Zero) offtime += ts;
                            else offtime += TimeSpan.FromDays(1);
                        }
                    }
                    var n = DateTime.Now;
                    if (offtime < n)//切图
                    {

                        if (x < dtSelectRecipe.Rows.Count - 1)
                        {
                            LogStorage.Logs.Add(LogLevel.INFO, "自动切图到下一付");
                            drv.Pattern_next();
                        }
                        else//最后一付, 重复
                        {
                            // On the last row the cycle restarts only if either power stage is
                            // non-zero, and Power_sw(true) then resets the start time so durations
                            // are added to a new start.
                            uint[] PowerStage = drv.PowerStage;
                            if (PowerStage[0] != 0 || PowerStage[1] != 0)//重开第一付
                            {
                                drv.Pattern_next();
                                Power_sw(true);
                            }
                        }
                    }
                }
            }
            else
            {
                LogStorage.Logs.Add(LogLevel.ERROR, "dtSelectRecipe 为空");
                // An empty table lets later calls pass the null check, but with no rows they
                // return without switching.
                dtSelectRecipe = new DataTable();
            }
        }

        /// <summary>
        /// Turning on records the schedule start, sets every power bit and clears the cached log;
        /// turning off zeroes the bitmap, which stops AdjRoutine and AutoChangePattern.
        /// </summary>
        public void Power_sw(bool sw)
        {
            if (sw)
            {
                datetimePowerON = DateTime.Now;
                allON = 0xFFFFFFFFFFFFFFFF; //用于UCP表征全开
                dtCSV.Rows.Clear();
            }
            else
            {
                allON = 0;
            }
        }
    }
}
