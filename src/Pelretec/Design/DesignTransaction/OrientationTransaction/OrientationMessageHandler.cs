/*
 * Maps editor message keys to transaction starts: each static handler is tagged with
 * RegisterMessage so the framework can route a message to it, and each one builds a new
 * transaction object and calls Start on it. Handlers share no state, so a transaction never sees
 * another one's data. Only Transform reads the message parameters; the rest ignore the message.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.DesignTransaction.OrientationTransaction
{
    class OrientationMessageHandler
    {
        /// <summary>
        /// The key string here must match the sender's key exactly, including casing and spelling
        /// such as "TaperM" and "Splite".
        /// </summary>
        [RegisterMessage("ModelEdit")]
        public static void ModelEdit(Message msg)
        {
            ModelEditorTransaction me=new ModelEditorTransaction ();
            me.Start();
        }

        [RegisterMessage("Move")]
        public static void Move(Message msg)
        {
            MoveTransaction mt = new MoveTransaction();
            mt.Start();
        }

        [RegisterMessage("Rotate")]
        public static void Rotate(Message msg)
        {
            RotateTransaction rt = new RotateTransaction();
            rt.Start();
        }

        [RegisterMessage("Connect")]
        public static void Connect(Message msg)
        {
            ConnectTransaction ct = new ConnectTransaction();
            ct.Start();
        }

        [RegisterMessage("Stretch")]
        public static void Stretch(Message msg)
        {
            StretchTransaction st = new StretchTransaction();
            st.Start();
        }

        [RegisterMessage("Lengthen")]
        public static void Lengthen(Message msg)
        {
            LengthenTransaction lt = new LengthenTransaction();
            lt.Start();
        }

        [RegisterMessage("Scale")]
        public static void Scale(Message msg)
        {
            ScaleTransaction st = new ScaleTransaction();
            st.Start();
        }

        [RegisterMessage("TaperM")]
        public static void TaperM(Message msg)
        {
            TaperOrientationTransaction to = new TaperOrientationTransaction();
            to.Start();
        }

        [RegisterMessage("Splite")]
        public static void Splite(Message msg)
        {
            SpliteTransaction st = new SpliteTransaction();
            st.Start();
        }

        [RegisterMessage("Merge")]
        public static void Merge(Message msg)
        {
            MergeTransaction st = new MergeTransaction();
            st.Start();
        }

        /// <summary>
        /// Registered under two enum values rather than one string key.
        /// </summary>
        [RegisterMessage(PelretecEnum.Design, PelretecEnum.Position)]
        public static void Transform(Message msg)
        {
            // A message with fewer than two parameters is dropped without notice, so no
            // transaction starts.
            if(msg.Params.Count < 2) return;
            // The node list uses "as", so a wrong type passes null on, while the transformation
            // uses a direct cast, which throws InvalidCastException on a wrong type.
            BaseTransaction t = new BaseTransaction(msg.Params[0] as IList<NodeObject>, (GeTransformation3d)msg.Params[1]);
            t.Start();
        }

        [RegisterMessage("Design.Drag")]
        public static void DragCommon(Message msg)
        {
            DragTransaction drag = new DragTransaction();
            drag.Start();
        }
    }
}
