/*
 * Gathers the graphic entities of a drawing view and adjusts their placement so that texts,
 * aligned dimensions and leaders are repositioned. Arrange walks the view's skew-dimension,
 * dimension and tag entities through Analysis, which groups every entity, including members nested
 * in sets, by its exact runtime type. It then runs the text, dimension and leader passes in that
 * order. All three passes share one Arrangementor, which is created on first use and reset at the
 * start of each Arrange call.
 */
using Pelretec.Draft.Layout;
using Pelretec.Draft.Specification;
using Pelretec.Graphics.GeometricModel;
using System;
using System.Collections.Generic;

namespace Pelretec.Draft.Arrangement
{
    //< Summary>
    /// <summary>
    /// 排列服务,主要完成排列作业
    /// </summary>
    //</Summary>
    public class ArrangementService
    {
        //< Summary>
        /// IsoDimensionSpec类的对象,提供标注作业所需的各种配置
        //</Summary>
        private IsoDimensionSpec m_dimSpec;

        //< Summary>
        /// 排列指引线的算法对象
        //</Summary>
        private Arrangementor m_arrangementor;

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitArrangementor()
        {
            // Reusing the existing arrangementor means Reset has to run first, so state from an
            // earlier Arrange call does not carry into this one; only the first call creates a new
            // instance.
            if (this.m_arrangementor != null)
            {
                this.m_arrangementor.Reset();
                return;
            }
            this.m_arrangementor = new Arrangementor();
        }

        public IsoDimensionSpec DimSpec
        {
            get { return this.m_dimSpec; }
            set { this.m_dimSpec = value; }
        }

        //< Summary>
        /// 排列指引线的算法对象
        //</Summary>
        /// <summary>
        /// 排列指引线的算法对象
        /// </summary>
        public Arrangementor Arrangementor
        {
            // This stays null until Arrange has run at least once, because only InitArrangementor
            // assigns the field.
            get { return this.m_arrangementor; }
        }


        public ArrangementService(IsoDimensionSpec dimSpec)
        {
            // A null spec is rejected here, but the DimSpec setter accepts null later without any
            // check.
            if (dimSpec == null)
            {
                throw new ArgumentNullException();
            }
            this.DimSpec = dimSpec;
        }

        /*
         * draftView指定的图签作为要排列图形的绘制区域,对图签进行大小的调整
         * 这里我们只调整视图frame所占图纸的大小
         * */
        //< Summary>
        //param name="draftView">draftView指定的图签作为要排列图形的绘制区域,对图签进行大小的调整,这里我们只调整视图frame所占图纸的大小</param>
        /// <param name="draftView">
        /// draftView指定的图签作为要排列图形的绘制区域,对图签进行大小的调整
        /// 这里我们只调整视图frame所占图纸的大小
        /// </param>
        public void Arrange(View draftView)
        {
            // A null view is silently ignored and the arrangementor is neither created nor reset.
            if (draftView == null)
            {
                return;
            }

            // 1. 初始化算法对象
            this.InitArrangementor();

            // Keys are exact runtime types from GetType, so a subclass of GmText,
            // GmAlignedDimension or GmLeader gets its own key and is skipped by the typeof lookups
            // in the adjustment passes.
            Dictionary<Type, List<GmEntity>> dicTypeToInstances = new Dictionary<Type, List<GmEntity>>();

            // 2. 整理附属指引线
            this.Analysis(draftView.SkewDimEntity, dicTypeToInstances);
            // 3. 整理标注
            this.Analysis(draftView.DimEntity, dicTypeToInstances);
            // 4. 整理标签类对象
            this.Analysis(draftView.TagEntity, dicTypeToInstances);

            // The order matters: texts move before dimensions, and leaders are handled last with
            // the same arrangementor.
            this.AjustText(dicTypeToInstances);    //标注文字的调整,这种调整是在方向位置(转角)不变的情况下,来调整标注文字的坐标
            this.AjustDimension(dicTypeToInstances);
            this.AjustLeader(dicTypeToInstances);
        }

        #region 补偿算法
        /*  对象          调整方式
         * -------------------------------
         * Text          距离调整
         * Dimension     距离调整
         * Leader        转角调整
         * */
        #region 文字
        /// <summary>
        /// 标注文字的调整,这种调整是在方向位置不变的情况下,调整标注文字的坐标
        /// 先调整文本坐标会方便之后的标注的调整
        /// </summary>
        /// <param name="dicTypeToInstances">包含了所有需要调整的主流类型</param>
        private void AjustText(Dictionary<Type, List<GmEntity>> dicTypeToInstances)
        {
            List<GmEntity> listTexts = null;
            // A missing key leaves listTexts null, which the check below treats the same as an
            // empty list.
            dicTypeToInstances.TryGetValue(typeof(GmText), out listTexts);
            if (listTexts == null || listTexts.Count == 0)
            {
                return;
            }

            ArrangementText arrangementText;
            // The cast in foreach holds because this list only ever receives entities whose
            // runtime type is exactly GmText.
            foreach (GmText gmText in listTexts)
            {
                arrangementText = new ArrangementText(gmText);
                arrangementText.Arrange(this.m_arrangementor);
            }
        }
        #endregion

        #region 指引线
        /// <summary>
        /// 指引线的算法补偿
        /// </summary>
        /// <param name="dicTypeToInstances"></param>
        private void AjustLeader(Dictionary<Type, List<GmEntity>> dicTypeToInstances)
        {
            List<GmEntity> listLeaders = null;
            dicTypeToInstances.TryGetValue(typeof(GmLeader), out listLeaders);
            if (listLeaders == null || listLeaders.Count == 0)
            {
                return;
            }

            ArrangementLeader arrangementLeader;
            foreach (GmLeader gmLeader in listLeaders)
            {
                arrangementLeader = new ArrangementLeader(gmLeader);
                arrangementLeader.Arrange(this.m_arrangementor);
            }
        }
        #endregion
        /// <summary>
        /// 标注类的调整
        /// </summary>
        /// <param name="dicTypeToInstances"></param>
        private void AjustDimension(Dictionary<Type, List<GmEntity>> dicTypeToInstances)
        {
            List<GmEntity> listAlignedDimension = null;
            dicTypeToInstances.TryGetValue(typeof(GmAlignedDimension), out listAlignedDimension);
            if (listAlignedDimension == null || listAlignedDimension.Count == 0)
            {
                return;
            }
            // listArrangements keeps every dimension, and listNeedArrangements keeps only those
            // whose NeedArrange returned true, so they can be deferred.
            List<ArrangementAlignedDimension> listArrangements = new List<ArrangementAlignedDimension>();
            List<ArrangementAlignedDimension> listNeedArrangements = new List<ArrangementAlignedDimension>();

            ArrangementAlignedDimension arrangementAlignedDimension;
            foreach (GmAlignedDimension gmAlignedDimension in listAlignedDimension)
            {
                arrangementAlignedDimension = ArrangementAlignedDimension.CreateArrangement(gmAlignedDimension, this.DimSpec);
                listArrangements.Add(arrangementAlignedDimension);

                // Dimensions that report no need for arrangement are arranged immediately, in list
                // order.
                if (arrangementAlignedDimension.NeedArrange() == false)
                {
                    arrangementAlignedDimension.Arrange(m_arrangementor);
                }
                else
                {
                    listNeedArrangements.Add(arrangementAlignedDimension);
                }
            }
            // Every dimension registers its persistent area, whether or not it was already
            // arranged. This happens only after the first loop has finished.
            foreach (ArrangementAlignedDimension arrangementor in listArrangements)
            {
                arrangementor.AddPersistentArea(this.m_arrangementor);
            }
            // The deferred dimensions run last, after all persistent areas have been added to the
            // shared arrangementor.
            foreach (ArrangementAlignedDimension arrangementor in listNeedArrangements)
            {
                arrangementor.Arrange(this.m_arrangementor);
            }
        }
        #endregion

        // < Summary >
        /// <summary>
        /// entity中的图形整理,为了文字排列作准备
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="dicTypeToInstances"></param>
        // </Sumary>
        private void Analysis(GmEntity entity, Dictionary<Type, List<GmEntity>> dicTypeToInstances)
        {
            if (entity == null)
            {
                return;
            }

            // A view root can hold entities of several types. For example, a GmSet containing two
            // GmText portions adds one entry under GmSet and two under GmText.
            Type type = entity.GetType();
            List<GmEntity> listEntity = null;
            dicTypeToInstances.TryGetValue(type, out listEntity);
            if (listEntity == null)
            {
                listEntity = new List<GmEntity>();
                dicTypeToInstances.Add(type, listEntity);
            }
            listEntity.Add(entity);

            // The set itself is recorded before its portions, and nested sets are followed
            // recursively. Null portions are skipped by the null check at the top of the method.
            if (entity is GmSet)
            {
                GmSet collection = (GmSet)entity;
                foreach (GmEntity gmEntity in collection.Portions)
                {
                    Analysis(gmEntity, dicTypeToInstances);
                }
            }
        }

        /// <summary>
        /// 测试用的获得字符长度
        /// </summary>
        /// <param name="strText"></param>
        /// <returns></returns>
        private double GetStringWidth(string strText)
        {
            // Width is estimated as 2.5 per character, so "abc" gives 7.5. A null string gives 0,
            // and so does an empty one.
            if (strText != null)
            {
                //字符长度随便定义
                return strText.Length * 2.5;
            }
            return 0;
        }


    }
}
