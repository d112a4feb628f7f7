/*
 * Loads and saves the ConfigParam settings through Config.ReadConfig and Config.WriteConfig, keyed
 * by property name. InitConfig starts from the initializer defaults, reads each writable public
 * property's stored text by reflection, converts it by type name and assigns it, writing the
 * default back when the stored text is empty. SaveConfig writes each writable property's ToString
 * text under the same names, the form InitConfig parses back. Both log the object as JSON and log
 * exceptions instead of rethrowing.
 */
using CommonLib.Crypt;
using CommonLib.LOG;
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace PGEDITOR3
{
    /// <summary>
    /// 配置参数
    /// </summary>
    public class ConfigParam
    {
        /// <summary>
        /// 串口
        /// </summary>
        public string ComPort { get; set; } = "COM1";

        /// <summary>
        /// 高电平点亮
        /// </summary>
        public bool ONHighLevel { get; set; } = true;

        /// <summary>
        /// 启用控制
        /// </summary>
        public bool EnCtrlPort { get; set; } = true;


        /// <summary>
        /// 初始化配置
        /// </summary>
        public static ConfigParam InitConfig()
        {
            // The property initializers supply the defaults that stay in place for any key not
            // loaded.
            var conf = new ConfigParam();
            //初始化默认配置，防止新增配置丢失问题
            conf.InitDefaultConfig();
            PropertyInfo[] props = null;
            try
            {
                props = conf.GetType().GetProperties();
                // GetProperties returns only public properties, so ComPort, ONHighLevel and
                // EnCtrlPort each become a key.
                foreach (System.Reflection.PropertyInfo property in props)
                {
                    string name = property.Name;
                    //读取数据
                    string value = Config.ReadConfig(name);
                    if (property.CanWrite)
                    {
                        object valued = null;
                        //写入对应属性
                        if (value != string.Empty)
                        {
                            // The switch matches the short type name, so only these five types are
                            // converted; for example, stored "False" for ONHighLevel becomes false
                            // through Convert.ToBoolean.
                            switch (property.PropertyType.Name)
                            {
                                case "UInt16":
                                    valued = Convert.ToUInt16(value);
                                    break;
                                case "Int32":
                                    valued = Convert.ToInt32(value);
                                    break;
                                case "UInt32":
                                    valued = Convert.ToUInt32(value);
                                    break;
                                case "String":
                                    valued = value;
                                    break;
                                case "Boolean":
                                    valued = Convert.ToBoolean(value);
                                    break;
                                default:
                                    string info = "加载配置" + property.PropertyType.Name + "类型不正确";
                                    LogStorage.Logs.Add(LogLevel.INFO, info);
                                    break;
                            }
                            property.SetValue(conf, valued, null);
                        }
                        else
                        {
                            //配置文件中不存在保存配置
                            Config.WriteConfig(name, property.GetValue(conf).ToString());
                        }
                    }
                }
                LogStorage.Logs.Add(LogLevel.INFO, "加载配置" + JsonConvert.SerializeObject(conf));
            }
            catch (Exception ex)
            {
                // Any exception, such as a Convert failure on malformed text, ends the loop, so
                // later properties keep their defaults and the partly loaded object is still
                // returned.
                LogStorage.Logs.Add(LogLevel.ERROR, ex.Message + "\n" + ex.StackTrace);
            }
            return conf;
        }


        /// <summary>
        /// 初始化默认配置
        /// </summary>
        void InitDefaultConfig()
        {

        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public void SaveConfig()
        {
            try
            {
                //反射处理属性
                PropertyInfo[] props = this.GetType().GetProperties();
                foreach (System.Reflection.PropertyInfo property in props)
                {
                    //属性名字
                    string name = property.Name;
                    if (property.CanWrite)
                    {
                        // Booleans are written as "True" or "False", which Convert.ToBoolean in
                        // InitConfig accepts on the next load.
                        Config.WriteConfig(name, property.GetValue(this).ToString());
                    }
                }
                LogStorage.Logs.Add(LogLevel.INFO, "保存配置" + JsonConvert.SerializeObject(this));
            }
            catch (Exception ex)
            {
                // Failures are only logged, and a write that throws stops the loop, so later
                // properties are not saved.
                LogStorage.Logs.Add(LogLevel.ERROR, ex.Message + "\n" + ex.StackTrace);
            }
        }
    }
}
