// Stand-in for the CAD system's hidden-line-removal engine (its HLR modules): the stand-in host
// has no renderer, so the engine hides nothing. Each entity of the drawing that it is given gives
// one visible profile entity, which carries the entity's extended data of the application asked for.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.Runtime
{
    public static unsafe class HiddenLineEngine
    {
        public struct Output
        {
            public int OldId;
            public bool Hidden;
            /// <summary>The source's extended data as a native list (NativeResultBuffers), or null.</summary>
            public resbuf* XData;
        }

        static bool s_loaded;

        /// <summary>Loads the engine's modules; false where they are loaded already.</summary>
        public static bool Load()
        {
            bool first = !s_loaded;
            s_loaded = true;
            return first;
        }

        public static List<Output> Run(IList<int> oldIds, Vector3d viewDirection, double tolerance, string xDataApplication)
        {
            if (!s_loaded)
                throw new Exception(ErrorStatus.NotApplicable, "the HLR modules are not loaded");
            List<Output> outputs = new List<Output>();
            foreach (int oldId in oldIds)
            {
                Entity entity = new ObjectId(oldId).Object as Entity;
                if (entity == null || entity.IsErased)
                    continue;
                Output output = new Output();
                output.OldId = oldId;
                output.XData = NativeResultBuffers.FromResultBuffer(entity.GetXDataForApplication(xDataApplication));
                outputs.Add(output);
            }
            return outputs;
        }
    }
}
