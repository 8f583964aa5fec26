/*
 * Builds the isometric dimension strategies from a layer specification, reading bit ranges of its
 * DimType flags and its per-fitting settings. CreateInner picks a single support strategy,
 * CreateMiddle a composite for the main string, CreateOuter a composite for overall dimensions,
 * and CreateSkew a skew strategy with a converted fall limit. CreateInner, CreateMiddle and
 * CreateOuter return null when the masked setting matches no case. In the composites every
 * strategy is added with AddHead, so the last one added is tried first and the first one added
 * acts as the fallback.
 */
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.Specification;
using Pelretec.Design;
using Pelretec.Draft.Isometric;

namespace Pelretec.Draft.Transaction
{
        internal static class IsoDimensionStrategyFactory
        {
        public static IIsoDimensionStrategy CreateInner(IsoDimensionLayerSpec dimspec)
        {
            // Masking with MainDimRange keeps only the bits in that range, so other flags set in
            // DimType do not affect the choice.
            DimensionType dimType = dimspec.DimType & DimensionType.MainDimRange;
            switch (dimType)
            {
                case DimensionType.BaseString:
                    return new StringSupportDimensionStrategy();

                case DimensionType.FullString:
                    return new OverallSupportDimensionStrategy();                    
                    
                // Composite, like any unmatched value, yields no inner strategy.
                case DimensionType.Composite:
                default:
                    return null;
            }
        }

        public static IIsoDimensionStrategy CreateMiddle(IsoDimensionLayerSpec dimspec)
        {
            CompositeDimensionStrategy container = new CompositeDimensionStrategy();

            // PreHandle goes in the second list, so it runs after the main strategy and stores
            // each component's point 2 in the container.
            container.AddHeadForPre(new PreHandleDimensionStrategy());

           
            DimensionType dimType = dimspec.DimType & DimensionType.MainDimRange;
            IIsoDimensionStrategy strategy;
            switch (dimType)
            {
                // FullString returns here with only two strategies: SeperateGasket, now at the
                // head, is tried first, and BaseString takes whatever it declines. None of the
                // middle strategies below are added.
                case DimensionType.FullString:
                    container.AddHead(new BaseStringDimensionStrategy(dimspec));
                    container.AddHead(new SeperateGasketDimensionStrategy());
                    return container;
                case DimensionType.BaseString:
                case DimensionType.Composite:
                    // BaseString goes in first, so after the prepends below it ends up last and,
                    // because it returns true for every type, takes any component the others
                    // decline.
                    container.AddHead(new BaseStringDimensionStrategy(dimspec));
                    break;
                default:
                    return null;
            }

            #region Middle dimension
            strategy = null;

            // Each prepend puts the strategy ahead of all earlier ones, so the try order is valve
            // and instrument, tee centre, tube allowance, flange, bend, gasket, other component,
            // branch end, and finally base string, skipping any that came back null.
            if ((strategy = CreateBranchEndStrategy(dimspec)) != null)
            {
                container.AddHead(strategy);
            }

            if ((strategy = CreateOtherComponentStrategy(dimspec)) != null)
            {
                container.AddHead(strategy);
            }


            if ((strategy = CreateHandleGasketStrategy(dimspec)) != null)
            {
                container.AddHead(strategy);
            }

            if ((strategy = CreateCombineTubeWithBendStrategy(dimspec)) != null)
            {
                container.AddHead(strategy);
            }

            if ((strategy = CreateCombineTubeWithFlangeStrategy(dimspec)) != null)
            {
                container.AddHead(strategy);
            }

            if ((strategy = CreateTubeAllowanceStrategy(dimspec)) != null)
            {
                container.AddHead(strategy);
            }

            if ((strategy = CreateTeeToCenterDimensionStrategy(dimspec)) != null)
            {
                container.AddHead(strategy);
            }

            if ((strategy = CreateValveAndInstrumentStrategy(dimspec)) != null)
            {
                container.AddHead(strategy);
            }

            #endregion

            return container;
        }

        /// <summary>
        /// Never returns null, so a branch end strategy is always in the middle chain; it declines
        /// unless the tee setting asks for tee centres.
        /// </summary>
        private static IIsoDimensionStrategy CreateBranchEndStrategy(IsoDimensionLayerSpec dimspec)
        {
            return new BranchEndDimensionStrategy(dimspec);
        }

        private static IIsoDimensionStrategy CreateOtherComponentStrategy(IsoDimensionLayerSpec dimspec)
        {
            OtherComponentDimensionType type = dimspec.OtherComponentDimensionType;

            switch (type)
            {
                case OtherComponentDimensionType.NotDimensionType:
                    return new OtherComponentNotDimensionStrategy();
                default:
                    return null;
            }
        }

        private static IIsoDimensionStrategy CreateHandleGasketStrategy(IsoDimensionLayerSpec dimspec)
        {
            DimensionType dimType = dimspec.DimType & DimensionType.GasketRange;
            switch (dimType)
            {
                case DimensionType.IncludeGasket:
                    return new IncludeGasketDimensionStrategy();
                case DimensionType.ExcludeGasket:
                    return new ExcludeGasketDimensionStrategy();
                case DimensionType.SeparateGasket:
                    return new SeperateGasketDimensionStrategy();
            }
            return null;

        }

        private static IIsoDimensionStrategy CreateCombineTubeWithBendStrategy(IsoDimensionLayerSpec dimspec)
        {
            ElbowDimensionType type = dimspec.ElbowDimensionType;

            switch (type)
            {
                case ElbowDimensionType.CombineTubeWithBend:
                    return new CombineTubeWithBendDimensionStrategy();
                case ElbowDimensionType.NoDimensionBend:
                    // NoDimensionBend selects the strategy that breaks the string at bends and
                    // elbows.
                    return new BendNotDimensionStrategy();
                default:
                    return null;
            }
        }

        private static IIsoDimensionStrategy CreateCombineTubeWithFlangeStrategy(IsoDimensionLayerSpec dimspec)
        {
            FlangeDimensionType type = dimspec.FlangeDimensionType;

            switch (type)
            {
                case FlangeDimensionType.CombineTubeWithFlange:
                    return new CombineTubeWithFlangeDimensionStrategy();
                case FlangeDimensionType.NotDimensionFlange:
                    return new FlangeNotDimensionStrategy();
                default:
                    return null;
            }
        }

        private static IIsoDimensionStrategy CreateTeeToCenterDimensionStrategy(IsoDimensionLayerSpec dimspec)
        {
            if (dimspec.TeeDimensionType == TeeDimensionType.DimensionTeeCenter)
            {
                return new TeeToCenterDimensionStrategy();
            }
            if (dimspec.TeeDimensionType == TeeDimensionType.NoDimensionTee)
            {
                return new TeeNotDimensionStrategy();
            }
            return null;
        }

        private static IIsoDimensionStrategy CreateTubeAllowanceStrategy(IsoDimensionLayerSpec dimspec)
        {
            // Masking with the flag itself matches only when all of the ShowAllowance bits are
            // set.
            DimensionType dimType = dimspec.DimType & DimensionType.ShowAllowance;
            switch (dimType)
            {
                case DimensionType.ShowAllowance:
                    return new TubeAllowanceDimensionStrategy();
                default:
                    return null;
            }
        }

        private static IIsoDimensionStrategy CreateValveAndInstrumentStrategy(IsoDimensionLayerSpec dimspec)
        {
            DimensionType dimType = dimspec.DimType & DimensionType.ValveAndInstrumentRange;

            switch (dimType)
            {
                case DimensionType.MessageOnlyForValveAndInstrument:
                    return new ValveAndInstrumentNoDimensionStrategy();
                // Normal handling adds no strategy, so valves and instruments fall through to the
                // later strategies.
                case DimensionType.NormalForValveAndInstrument:
                    return null;
                default:
                    return null;
            }
        }

        private static IIsoDimensionStrategy CreateToValueAndInstrumentCenterlineStrategy(IsoDimensionLayerSpec dimspec)
        {
            return new ValveAndInstrumentCenterlineDimensionStrategy(dimspec.DimToCenterLineByBore, dimspec.EndType);
        } 
       

        public static IIsoDimensionStrategy CreateOuter(IsoDimensionLayerSpec dimspec)
        {
            CompositeDimensionStrategy container = new CompositeDimensionStrategy();

            #region Outer dimension
            
            // The centreline bit is cleared before the switch, so it can be combined with
            // StopAtBranch or AcrossBranch and still match them.
            DimensionType dimType = dimspec.DimType & DimensionType.MainDimRange & ~DimensionType.ToValveCenterline;
            switch (dimType)
            {
                case DimensionType.StopAtBranch:
                    container.AddHead(new OverallStopAtBranch());
                    break;
                case DimensionType.AcrossBranch:                   
                    container.AddHead(new OverallAcrossBranch());
                    break;
                case DimensionType.Off:
                default:
                    return null;
            }

            // Prepended after the overall strategy, the centreline strategy is tried first; it
            // takes the bore-based centreline setting and the end type from the spec.
            if ((dimspec.DimType & DimensionType.ToValveCenterline) != 0)
            {
                container.AddHead(CreateToValueAndInstrumentCenterlineStrategy(dimspec));
            }

            #endregion

            return container;
        }


        public static IIsoDimensionStrategy CreateSkew(SkewDimensionSpec dimspec)
        {
            // The spec's fall limit is converted with its fall indicator into the standard form
            // that SkewDimensionStrategy receives.
            double fallLimit = FallIndicatorConvert.ConvertToStandard(dimspec.FallLimit, dimspec.FallIndicator);
            return new SkewDimensionStrategy(fallLimit);
        }
    }
}
