using System.ComponentModel;
using System.Data;
using System.Linq;

namespace PGEDITOR3.Tests
{
    static class Groups
    {
        /// <summary>
        /// The sample's panels (all ten, or those given, in that order) grouped as CombineEdit groups
        /// them: R, G, B, VDD (ELVDD) and VSS (ELVSS).
        /// </summary>
        public static void Write(params int[] panels)
        {
            if (panels.Length == 0) panels = Enumerable.Range(1, 10).ToArray();
            var ds = new DataSet();
            ds.ReadXml(Ui.Demo("Pattern.EXAMPLE.xml"));
            var comb = new CombinePIN(new BindingList<string>(ds.Tables[0].AsEnumerable().Select(r => r["OLED_PinName"].ToString()).ToList())) { dtSignalPIN = ds.Tables[0] };
            foreach (var g in new[] { ("R", "R"), ("G", "G"), ("B", "B"), ("VDD", "ELVDD"), ("VSS", "ELVSS") })
            {
                comb.AddArrayName(g.Item1);
                foreach (int j in panels) comb.AddPinToArray(g.Item1, g.Item2 + j);
            }
            comb.PinGroupName = comb.PinGroupName;
            comb.SaveConfig(Ui.Demo("OMF8910_PIN_GROUP.json"));
        }
    }
}
