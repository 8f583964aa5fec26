/*
 * Keeps one parser per data type, found by scanning this assembly once when the singleton is first
 * requested. Each concrete class implementing ITypePraser is created with its parameterless
 * constructor and registered under the type its DimType returns; GetPraser then looks parsers up
 * by type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Pelretec.SpecTransaction.ValueTypes
{
     public class ITypePraserManager
    {
        private static ITypePraserManager ms_instance;

        private Dictionary<Type, ITypePraser> TypeToPraser;

        private ITypePraserManager()
        {
            InitializeTypePraser();
        }
        public static ITypePraserManager Instance
        {
            get 
            {
                // Created lazily on first access with no locking.
                if (ms_instance == null)
                {
                    ms_instance = new ITypePraserManager();
                }

                return ms_instance; 
            }
        }

        private void InitializeTypePraser()
        {
            try
            {
                TypeToPraser = new Dictionary<Type, ITypePraser>();

                Assembly a = Assembly.GetExecutingAssembly();

                Type[] ts = a.GetTypes();
                foreach (Type t in ts)
                {

                    if (t.IsClass && (!t.IsAbstract))
                    {
                        // Matches the interface by its simple name, so any interface named like
                        // ITypePraser also qualifies.
                        Type type = t.GetInterface(typeof(ITypePraser).Name);
                        if (type == null)
                        {
                            continue;
                        }

                        // Requires a public parameterless constructor; a failure here is caught
                        // below and ends the whole scan, keeping the parsers registered so far.
                        ITypePraser data = a.CreateInstance(t.FullName) as ITypePraser;
                        if (data == null)
                        {
                            continue;
                        }

                        // When two parsers report the same type, the first found is kept and each
                        // later one is only reported.
                        if (!TypeToPraser.ContainsKey(data.DimType()))
                        {
                            TypeToPraser.Add(data.DimType(), data);
                        }
                        else
                        {
                            ApplicationService.WriteMessageToOutputForm(InfoType.eException,
                                "为类型" + data.DimType().FullName + "定义了多个解析器，其中一个是：" + data.GetType().FullName);
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                ApplicationService.WriteMessageOfException(ex);
            }
        }

        /// <summary>
        /// Returns null for a null type or a type with no registered parser; lookup is by exact
        /// type, not base types.
        /// </summary>
        public ITypePraser GetPraser(Type dataType)
        {
            ITypePraser de = null;
            if (dataType != null)
            {
                TypeToPraser.TryGetValue(dataType, out de);
            }

            return de;
        }
    }

}
