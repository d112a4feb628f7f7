/*
 * Manages how OLED signal pins are combined into named groups (R, G, B, VDD, VSS) and turns those
 * groups into pin indexes on the PG8910C or PG8910D. Ungrouped pins sit in the `pins` pool, and
 * grouped ones sit in DicCombineArray. AddPinToArray, RemovePinFromArray and DelArrayName move
 * names between the two, and checkPINValid rebuilds the split against the pool, resetting to the
 * backup when a group name is missing. Assigning PinGroupName recomputes RGBPINArray and
 * PowerPINArray through dtSignalPIN, which maps OLED names to PG names, and then through the
 * per-model signal map, which turns PG names into positions. The whole object is saved and loaded
 * as JSON.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using CommonLib.LOG;
using Newtonsoft.Json;

namespace PGEDITOR3
{
    public class CombinePIN
    {
        /// <summary>
        /// Chooses which of the two signal maps GetPinIndexByPGPinName searches.
        /// </summary>
        public enum ePGType { PG8910C, PG8910D };

        /// <summary>
        /// Positions matter: updateCombPins reads entries 0–2 as the R, G and B groups, and
        /// updatePowerDic reads entries 3–4 as the two power groups. Each entry is used as a key of
        /// DicCombineArray.
        /// </summary>
        private string[] pinGroupName = new string[] { "R", "G", "B","VDD","VSS"};

        /// <summary>
        /// A name's position in this array is its global pin index. Both maps list 40 SA, 70 D, 2
        /// NUL and 40 POWER names, so POWER1 sits at 112. Here each D letter's names come as 1–5 in
        /// one block and 6–10 in a later block.
        /// </summary>
        private string[] SignalMapPIN_8910D = new string[] { "SA1", "SA2", "SA3", "SA4", "SA5", "SA6", "SA7", "SA8", "SA9", "SA10", "SA11", "SA12", "SA13", "SA14", "SA15", "SA16", "SA17", "SA18", "SA19", "SA20", "SA21", "SA22", "SA23", "SA24", "SA25", "SA26", "SA27", "SA28", "SA29", "SA30", "SA31", "SA32", "SA33", "SA34", "SA35", "SA36", "SA37", "SA38", "SA39", "SA40", "DA_1", "DA_2", "DA_3", "DA_4", "DA_5", "DB_1", "DB_2", "DB_3", "DB_4", "DB_5", "DC_1", "DC_2", "DC_3", "DC_4", "DC_5", "DD_1", "DD_2", "DD_3", "DD_4", "DD_5", "DE_1", "DE_2", "DE_3", "DE_4", "DE_5", "DF_1", "DF_2", "DF_3", "DF_4", "DF_5", "DG_1", "DG_2", "DG_3", "DG_4", "DG_5", "DA_6", "DA_7", "DA_8", "DA_9", "DA_10", "DB_6", "DB_7", "DB_8", "DB_9", "DB_10", "DC_6", "DC_7", "DC_8", "DC_9", "DC_10", "DD_6", "DD_7", "DD_8", "DD_9", "DD_10", "DE_6", "DE_7", "DE_8", "DE_9", "DE_10", "DF_6", "DF_7", "DF_8", "DF_9", "DF_10", "DG_6", "DG_7", "DG_8", "DG_9", "DG_10", "NUL_1", "NUL_2", "POWER1", "POWER2", "POWER3", "POWER4", "POWER5", "POWER6", "POWER7", "POWER8", "POWER9", "POWER10", "POWER11", "POWER12", "POWER13", "POWER14", "POWER15", "POWER16", "POWER17", "POWER18", "POWER19", "POWER20", "POWER21", "POWER22", "POWER23", "POWER24", "POWER25", "POWER26", "POWER27", "POWER28", "POWER29", "POWER30", "POWER31", "POWER32", "POWER33", "POWER34", "POWER35", "POWER36", "POWER37", "POWER38", "POWER39", "POWER40" };

        /// <summary>
        /// Same length and same SA, NUL and POWER positions as the 8910D map, but each D letter's
        /// ten names are contiguous. So DA_1..DA_10 are 40–49, DB is 50–59 and DC is 60–69.
        /// </summary>
        private string[] SignalMapPIN_8910C = new string[] { "SA1", "SA2", "SA3", "SA4", "SA5", "SA6", "SA7", "SA8", "SA9", "SA10", "SA11", "SA12", "SA13", "SA14", "SA15", "SA16", "SA17", "SA18", "SA19", "SA20", "SA21", "SA22", "SA23", "SA24", "SA25", "SA26", "SA27", "SA28", "SA29", "SA30", "SA31", "SA32", "SA33", "SA34", "SA35", "SA36", "SA37", "SA38", "SA39", "SA40", "DA_1", "DA_2", "DA_3", "DA_4", "DA_5", "DA_6", "DA_7", "DA_8", "DA_9", "DA_10", "DB_1", "DB_2", "DB_3", "DB_4", "DB_5", "DB_6", "DB_7", "DB_8", "DB_9", "DB_10", "DC_1", "DC_2", "DC_3", "DC_4", "DC_5", "DC_6", "DC_7", "DC_8", "DC_9", "DC_10", "DD_1", "DD_2", "DD_3", "DD_4", "DD_5", "DD_6", "DD_7", "DD_8", "DD_9", "DD_10", "DE_1", "DE_2", "DE_3", "DE_4", "DE_5", "DE_6", "DE_7", "DE_8", "DE_9", "DE_10", "DF_1", "DF_2", "DF_3", "DF_4", "DF_5", "DF_6", "DF_7", "DF_8", "DF_9", "DF_10", "DG_1", "DG_2", "DG_3", "DG_4", "DG_5", "DG_6", "DG_7", "DG_8", "DG_9", "DG_10", "NUL_1", "NUL_2", "POWER1", "POWER2", "POWER3", "POWER4", "POWER5", "POWER6", "POWER7", "POWER8", "POWER9", "POWER10", "POWER11", "POWER12", "POWER13", "POWER14", "POWER15", "POWER16", "POWER17", "POWER18", "POWER19", "POWER20", "POWER21", "POWER22", "POWER23", "POWER24", "POWER25", "POWER26", "POWER27", "POWER28", "POWER29", "POWER30", "POWER31", "POWER32", "POWER33", "POWER34", "POWER35", "POWER36", "POWER37", "POWER38", "POWER39", "POWER40" };

        public ePGType PGType { set; get; } = ePGType.PG8910C;

        /// <summary>
        /// Indexed [group][pin][PG pin]: the first index is 0 for the VDD group and 1 for VSS. Then
        /// there is one entry per OLED pin in that group, holding the POWER offsets of every PG pin
        /// mapped to it.
        /// </summary>
        public int[][][] PowerPINArray
        {
            get;
            private set;
        } = new int[2][][];

        /// <summary>
        /// The row is R, G or B and the column is the pin's position in that group. Each cell holds
        /// a global pin index, or -1 when the name has no mapping.
        /// </summary>
        public int[,] RGBPINArray
        {
            get;
            private set;
        } = new int[3,10];

        /// <summary>
        /// Maps a group name to its member OLED pin names. A pin moved into a group is taken out of
        /// `pins`, so the pool and the groups share no names.
        /// </summary>
        public Dictionary<string, BindingList<string>> DicCombineArray
        {
            private set;
            get;
        } = new Dictionary<string, BindingList<string>>();

        public Dictionary<string, BindingList<string>> DicPowerArray
        {
            private set;
            get;
        } = new Dictionary<string, BindingList<string>>();

        /// <summary>
        /// Must have OLED_PinName and PG_PinName columns; one OLED name may appear on several rows.
        /// </summary>
        public DataTable dtSignalPIN { get; set; }


        /// <summary>
        /// 初始化对象的POWER Pins 索引，当更新POWER Pin 列表时调用
        /// </summary>
        private void updatePowerDic()
        {
            // Rebuilt on every call. Both groups start as 20 null slots, and each slot array is
            // replaced by one sized to the group when the group exists, so a missing group keeps
            // its 20 nulls.
            this.PowerPINArray = new int[2][][]
            {
                new int[20][],
                new int[20][],
            };
            for (int i = 3; i < 5; i++)
            {
                string arrayName = pinGroupName[i];
                if (this.DicCombineArray.ContainsKey(arrayName))
                {
                    var pinList = this.DicCombineArray[arrayName];
                    int arrayCount = pinList.Count;
                    this.PowerPINArray[i - 3] = new int[arrayCount][];
                    for (int j = 0; j < arrayCount; j++)
                    {
                        string pinName = pinList[j];
                        var pinIndexArray = GetPowerGroupIndex(pinName);
                        this.PowerPINArray[i - 3][j] = pinIndexArray;
                    }
                }
            }
        }

        private int[] GetPowerGroupIndex(string PinName)
        {
            var indexList = new List<int>();
            var strPGPinName = String.Empty;
            // Single quotes are doubled because DataTable.Select takes a filter expression with
            // quoted string literals.
            var rows = dtSignalPIN.Select($"OLED_PinName='{PinName?.Replace("'", "''")}'");
            for (int i = 0; i < rows.Count(); i++)
            {
                strPGPinName = rows[i]["PG_PinName"].ToString();
                // Subtracting 112 turns POWER1 into 0 and POWER40 into 39, because both maps place
                // POWER1 at index 112. A name that is not found (-1) becomes -113.
                int iGlobalIndex = this.GetPinIndexByPGPinName(strPGPinName) - 112;
                indexList.Add(iGlobalIndex);
            }
            return indexList.ToArray();
        }

        private int GetPinIndexByPGPinName(string pinName)
        {
            int ret = -1;
            string[] pinArray = null;
            switch (PGType)
            {
                case ePGType.PG8910D:
                    pinArray = SignalMapPIN_8910D;
                    break;
                case ePGType.PG8910C:
                    pinArray = SignalMapPIN_8910C;
                    break;
            }
            // Linear scan where the first equal name wins; -1 means the name is in neither map
            // position.
            for (int i = 0; i < pinArray.Count(); i++)
            {
                if (pinArray[i] == pinName)
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        // 根据当前组合的Combpin内容更新RGB pin 矩阵
        private void updateCombPins()
        {
            // 更新R,G,B 引脚IO
            for (int i = 0; i < 3; i++)
            {
                string arrayName = pinGroupName[i];
                if (this.DicCombineArray.ContainsKey(arrayName))
                {
                    var pinList = this.DicCombineArray[arrayName];

                    // j is bounded only by the group size, while RGBPINArray has 10 columns. An
                    // 11th pin therefore throws, and the PinGroupName setter logs that and skips
                    // updatePowerDic.
                    for (int j = 0; j < pinList.Count; j++)
                    {
                        string pinName = pinList[j];
                        //此处由OLED信号名称转换到PG pin 名称，再由PG pin 名称转化为对应pin的Global Index
                        this.RGBPINArray[i, j] = this.GetPinIndexByOLEDPinName(pinName);
                    }
                }
            }
        }

        /// <summary>
        /// 根据OLED 数据手册名称获取对应的PG IO索引
        /// </summary>
        private int GetPinIndexByOLEDPinName(string SignalName)
        {
            int ret = -1;
            var rows = dtSignalPIN.Select($"OLED_PinName='{SignalName?.Replace("'", "''")}'");
            // Only the first matching row is used, whereas GetPowerGroupIndex collects every row.
            if (rows.Count() > 0)
            {
                string strPGPin = rows[0]["PG_PinName"].ToString();
                ret = GetPinIndexByPGPinName(strPGPin);
            }
            return ret;
        }

        /// <summary>
        /// The pool of pins not in any group. The list-taking constructor stores the caller's list
        /// itself, so edits here are seen by whoever holds it.
        /// </summary>
        public BindingList<string> pins;
        /// <summary>
        /// Snapshot that checkPINValid copies back into `pins` when it resets.
        /// </summary>
        public BindingList<string> pinsBackup { get; private set; } = new BindingList<string>();

        public string[] PinGroupName
        {
            get
            {
                return pinGroupName;
            }
            set
            {
                pinGroupName = value;
                // Both recomputations read dtSignalPIN and DicCombineArray, so those must be
                // filled before this assignment. Failures are logged, not rethrown. Group moves
                // made later do not refresh the arrays until this setter runs again.
                try
                {
                    updateCombPins();
                    updatePowerDic();
                }
                catch (Exception e)
                {
                    LogStorage.Logs.Add(LogLevel.Error, e.Message + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Returns the deserialized object, or a default-constructed one when the file is absent or
        /// reading or parsing throws.
        /// </summary>
        public static CombinePIN InitConfig(string strCombPinFile)
        {
            var cfg = new CombinePIN();
            try
            {
                if (File.Exists(strCombPinFile))
                {
                    var strCfg = File.ReadAllText(strCombPinFile);
                    cfg = JsonConvert.DeserializeObject<CombinePIN>(strCfg);
                }
            }
            catch (Exception ex)
            {
                LogStorage.Logs.Add(LogLevel.Error, ex.ToString());
            }
            return cfg;
        }
        public CombinePIN(BindingList<string> AllPins)
        {
            this.pins = AllPins;
            // The backup is a separate list filled with the same names, so later pool edits leave
            // it unchanged.
            foreach (string pin in pins)
            {
                this.pinsBackup.Add(pin);
            }
            checkPINValid();
        }

        public CombinePIN()
        {
            // Default map for the 8910C layout: R is 40–49 (DA_1..DA_10), G is DB_1..DB_10 and B
            // is DC_1..DC_10.
            this.RGBPINArray = new int[,]
            {
                { 40, 41, 42, 43, 44, 45, 46, 47, 48, 49 },
                { 50, 51, 52, 53, 54, 55, 56, 57, 58, 59 },
                { 60, 61, 62, 63, 64, 65, 66, 67, 68, 69 }
            };
        }

        public void BackupPins()
        {
            // Replaces the snapshot with a new list copied from the current pool.
            this.pinsBackup = new BindingList<string>(this.pins.ToList());
        }

        public void SaveConfig(string strCombPinFile)
        {
            try
            {
                var json = JsonConvert.SerializeObject(this);
                // Puts a line break after every comma in the serialized text.
                json = json.Replace(",", ",\r\n");
                File.WriteAllText(strCombPinFile, json);
            }
            catch (Exception ex)
            {
                LogStorage.Logs.Add(LogLevel.Error, ex.Message + ex.StackTrace);
            }
        }

        public bool AddArrayName(string ArrayName)
        {
            bool ret = false;
            // An existing name is left untouched and gives false; a new group gives true.
            if (!DicCombineArray.ContainsKey(ArrayName))
            {
                var newList = new BindingList<string>();
                DicCombineArray.Add(ArrayName, newList);
                ret = true;
            }
            return ret;
        }

        // [[ IO 数组检查是否有效，默认情况下按照AllPIN赋值。当IO数组里的名称在AllPin中不存在时，认为无效，对应的切换必须恢复为默认状态
        public void checkPINValid()
        {
            // Each grouped name is taken out of the pool as it is checked. For example, with pool
            // {A,B,C}, R={A} and G={B,D}: A and B are removed, then D is not found. All groups are
            // then dropped and the pool is refilled from pinsBackup. A name listed twice also
            // causes the reset, because its first occurrence already removed it.
            foreach (string key in DicCombineArray.Keys)
            {
                foreach (string pinName in DicCombineArray[key])
                {
                    if (!pins.Contains(pinName))
                    {
                        // Iterates a ToList copy so the dictionary can be emptied. The return
                        // below is needed because the outer loops still enumerate the emptied
                        // dictionary.
                        foreach (var kv in DicCombineArray.ToList())
                        {
                            DicCombineArray.Remove(kv.Key);
                        }
                        pins.Clear();
                        for (int i = 0; i < pinsBackup.Count; i++)
                        {
                            pins.Add(pinsBackup[i]);
                        }
                        return;
                    }
                    else
                    {
                        pins.Remove(pinName);
                    }
                }
            }
        }
        // ]]

        public bool AddPinToArray(string ArrayName, string PinName)
        {
            bool ret = false;
            // The pin must still be in the pool, which keeps one pin from being in two groups.
            if (DicCombineArray.ContainsKey(ArrayName) && pins.Contains(PinName))
            {
                var array = DicCombineArray[ArrayName];
                array.Add(PinName);
                pins.Remove(PinName);
                ret = true;
            }
            return ret;
        }

        public bool DelArrayName(string ArrayName)
        {
            bool ret = false;
            if (DicCombineArray.ContainsKey(ArrayName))
            {
                BindingList<string> array = DicCombineArray[ArrayName];
                // Member pins go back to the end of the pool in group order.
                foreach (string strPin in array)
                {
                    pins.Add(strPin);
                }
                DicCombineArray.Remove(ArrayName);
                ret = true;
            }
            return ret;
        }

        public bool RemovePinFromArray(string ArrayName, string PinName)
        {
            bool ret = false;

            if (DicCombineArray.ContainsKey(ArrayName))
            {
                BindingList<string> array = DicCombineArray[ArrayName];
                if (array.Contains(PinName))
                {
                    array.Remove(PinName);
                    pins.Add(PinName);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 当元素与连接Pin发生改变时，数据矩阵发生改变，将改变同步到连接IO上
        /// </summary>
        public void CopyRowToMate(DataTable dt, int RowIndex)
        {
            // Column 1 holds the OLED pin name and column 0 a per-row value. For example, if
            // R={A,B} and the row for A is edited, both rows A and B get A's cells except columns
            // 0 and 1. A pin in no group changes nothing.
            string OLEDPinName = dt.Rows[RowIndex][1].ToString();
            object[] arrayRow = dt.Rows[RowIndex].ItemArray;
            var groupNames = from q in this.DicCombineArray
                             where q.Value.Contains(OLEDPinName)
                             select q.Key;
            foreach (var groupName in groupNames)
            {
                var rows = from row in dt.AsEnumerable()
                           where DicCombineArray[groupName].Contains(row[1].ToString())
                           select row;
                foreach (DataRow row in rows)
                {
                    var pinNameNo = row[0].ToString();
                    var signalName = row[1];
                    // The whole source row is copied onto every row in the same group, and then
                    // columns 0 and 1 are restored so each row keeps its own number and signal name.
                    row.ItemArray = arrayRow;
                    row[0] = pinNameNo;
                    row[1] = signalName;
                }
            }
        }

    }
}
