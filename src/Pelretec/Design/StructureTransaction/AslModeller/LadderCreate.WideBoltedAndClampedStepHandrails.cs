/*
 * Builds two variants of a wide step handrail from a reference box and two reference cylinders,
 * reading every size from ASLDefaultDatas.Instance. Each method places two mirrored 90-degree
 * elbows with short tubes, then on each side bends toward one input cylinder through two angled
 * elbows joined by a straight tube whose length is the gap between their ends. It then creates a
 * base beam, positions a set of shield boxes from it, and places a deep clone of a new
 * substructure into the shared m_newStruct. MSTEPOW follows the same steps as MSTEPIW but adds
 * OPID to the shield and beam heights and builds one extra box from KPT and FT.
 */
using System;
using Pelretec.Design.StructDomain;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Primitives;
using Pelretec.FrameWork;
using Pelretec.StructureTransaction.AslModeller;


namespace Pelretec.Design.StructureTransaction.AslModeller
{
    partial class LadderCreate
    {
        /// <summary>
        /// Of the inputs, only box.Pos and the axis locations of points 0 and 1 on cyli1 and cyli2
        /// are read, so the two cylinders must already be placed when this runs. Each step reads
        /// endpoints of objects created earlier, so the order of creation cannot change.
        /// </summary>
        private void MSTEPIW(GTDesBox box, GTDesCylinder cyli1, GTDesCylinder cyli2)
        {
            // Every CreateCTOR below gets bigHeight - bigWidth / 2 and bigHeight + bigWidth / 2 as
            // its second and third arguments, which always differ by bigWidth, the same value
            // passed first to each CreateCYLI.
            double bigWidth = ASLDefaultDatas.Instance.HD;
            double smallWidth = ASLDefaultDatas.Instance.HI;
            double bigHeight = ASLDefaultDatas.Instance.HER;
            double smallHeight = ASLDefaultDatas.Instance.HC;


            //盾体
            var shield = CreateBOX(100 + bigHeight + bigWidth / 2,bigWidth, 2 * smallHeight + bigWidth / 2,2,2,4,0,GePoint3d.MaxValue,GeDirection3d.DOrigin,GeDirection3d.DOrigin );
            
            //右上第一弯头--中弯头
            var curveTubeElbow1 = CreateCTOR(90, bigHeight - bigWidth / 2, bigHeight + bigWidth / 2,0, 5,7,1, -GeDirection3d.DX,2,-GeDirection3d.DZ,2, box .Pos);
            // The elbow is created at box.Pos and then shifted. For example, with bigWidth 50,
            // bigHeight 200, smallWidth 40 and smallHeight 1000, the shift is (-530, 115, 1805).
            curveTubeElbow1.Pos = curveTubeElbow1.Pos.Translated(new GeVector3d(-305 - bigWidth / 2 - bigHeight,75 + smallWidth,smallHeight * 2 - bigHeight + 5));

            //计算各个对象的方位点
            //1.左上大弯头
            var x1 =  -(curveTubeElbow1.Pos).X;
            // Translating by 2 * x1, with x1 = -Pos.X, puts this elbow at the mirror image of the
            // first across X = 0. A first elbow at X = -530 gives X = 530 here.
            var curveTubeElbow2 = CreateCTOR(
                90, 
                bigHeight - bigWidth / 2,
                bigHeight + bigWidth / 2,
                0,
                5,
                7,
                1,
                GeDirection3d.DX,
                2,
                -GeDirection3d.DZ,
                0,
                curveTubeElbow1.Pos.Translated(new GeVector3d(2*x1,0,0)));

            //绑定左中线柱体，主要是为了准确定位自己.定义局部坐标系
            var tube1_cylinder1 = CreateCYLI(bigWidth, 100, 0, 5, 7, 1, curveTubeElbow1.GetPoint(1).Axis.Location, 1, GeDirection3d.DX);
            // Cylinders 1 and 2 start at endpoint 1 of each elbow; cylinders 3 and 4 start at
            // endpoint 2. Only 3 and 4 lead on to the angled elbows below.
            var tube1_cylinder2 = CreateCYLI(bigWidth, 100, 0, 5, 7, 2, curveTubeElbow2.GetPoint(1).Axis.Location, 1, GeDirection3d.DX);
            // The length is smallHeight / 2 - bigHeight, so with smallHeight 1000 and bigHeight
            // 200 it is 300, and it is zero or negative once smallHeight is at most 2 * bigHeight.
            var tube1_cylinder3 = CreateCYLI(bigWidth, smallHeight / 2 - bigHeight, 0, 5, 7, 1, curveTubeElbow1.GetPoint(2).Axis.Location, 1, GeDirection3d.DOrigin);
            var tube1_cylinder4 = CreateCYLI(bigWidth, smallHeight / 2 - bigHeight, 0, 5, 7, 1, curveTubeElbow2.GetPoint(2).Axis.Location, 1, GeDirection3d.DOrigin);
            // Point 1 of cyli1 is where the path from the mirrored side, through cylinder 4, must
            // end.
            var cylinderCode = (cyli1.GetPoint(1)).Axis.Location;
            //计算三角片一,也即关键的点准线
            var dir = new GeDirection3d(cylinderCode - tube1_cylinder4.GetPoint(2).Axis.Location);
            var code1 = (tube1_cylinder4.GetPoint(2)).Axis.Location;
            var vec1 = code1 - tube1_cylinder4.GetPoint(0).Axis.Location;
            var vec2 = cylinderCode - tube1_cylinder4.GetPoint(2).Axis.Location;
            // The angle is taken between cylinder 4's axis (point 0 to point 2) and the line from
            // its end to cyli1, then turned from radians into degrees. For example, π/3 gives 60,
            // so elbow 3 bends by exactly enough to face cyli1.
            double angle = vec1.AngleTo(vec2) / System.Math.PI * 180;
            var curveTubeElbow3 = CreateCTOR(
                angle,
                 bigHeight - bigWidth / 2,
                bigHeight + bigWidth / 2,
                0,
                5,
                7,
                1,
                GeDirection3d.DZ,
                2,
                dir,
                1,
                tube1_cylinder4.GetPoint(2).Axis.Location);

            // The end of elbow 3 is where the straight connecting tube must finish.
            var code2 = curveTubeElbow3.GetPoint(2).Axis.Location;
         
            var dir2 = new GeDirection3d(code2 - cylinderCode);
            var vec3 = cylinderCode - cyli1.GetPoint(0).Axis.Location;
            var vec4 = code2 - cylinderCode;
            // At the cyli1 end, the angle is taken between cyli1's direction from point 0 to point
            // 1 and the line onward to code2. This sets the sweep of the second elbow on this
            // side.
            angle = vec3.AngleTo(vec4) / System.Math.PI * 180;
            // dir3 points from cyli1's point 1 back to point 0, the reverse of the direction used
            // for the angle.
            var dir3 = new GeDirection3d(cyli1.GetPoint(0).Axis.Location - cyli1.GetPoint(1).Axis.Location );
          
            var torus3 = CreateCTOR(
                  angle,
                    bigHeight - bigWidth / 2,
                    bigHeight + bigWidth / 2,
                    0,
                    5,
                    7,
                    1,
                    dir3,
                    2,
                    dir2,
                    1,
                    cyli1.GetPoint(1).Axis.Location);

            // 得到第四个切面的中心和上一个的距离
               var newZ = torus3. GetPoint(2).Axis.Location;
               // The straight tube's length is the gap left between the ends of elbow 3 and
               // torus3, so the two elbows are joined with no overlap to trim.
               double length51 = newZ.DistanceTo(code2);

                var vec5 = newZ - code2;
                // The cylinder starts at torus3's end and is given the direction from code2 to
                // newZ.
                CreateCYLI(bigWidth, length51, 0, 5, 7, 1, newZ, 1, new GeDirection3d(vec5));

                //计算角点，关键的准线

                var cylinder2code = (cyli2.GetPoint(1)).Axis.Location;
                // The other side repeats the same steps, running from cylinder 3 to point 1 of
                // cyli2.
                var dir4 = new GeDirection3d(cylinder2code - tube1_cylinder3.GetPoint(2).Axis.Location);

                var vec6 = tube1_cylinder3.GetPoint(2).Axis.Location - tube1_cylinder3.GetPoint(0).Axis.Location;
                var vec7 = cylinder2code - tube1_cylinder3.GetPoint(2).Axis.Location;

                // This is the same radians-to-degrees turn as above, using cylinder 3's axis and
                // the line to cyli2.
                angle = vec6.AngleTo(vec7) / System.Math.PI * 180;

                var curveTubeElbow4 = CreateCTOR(
                    angle,
                    bigHeight - bigWidth / 2,
                    bigHeight + bigWidth / 2,
                    0,
                    5,
                    7,
                    1,
                    GeDirection3d.DZ,
                    2,
                    dir4,
                    1,
                    tube1_cylinder3.GetPoint(2).Axis.Location);

                var code3 = curveTubeElbow4.GetPoint(2).Axis.Location;

                var dir5 = new GeDirection3d(code3 - cylinder2code);
                
                var vec8 = cylinder2code - cyli2.GetPoint(0).Axis.Location;
                var vec9 = code3 - cylinder2code;
                // This angle is for the cyli2 end, between cyli2's axis and the line onward to
                // code3.
                angle = vec8.AngleTo(vec9) / System.Math.PI * 180;

                var vec10 =   cyli2.GetPoint(0).Axis.Location - cyli2.GetPoint(1).Axis.Location;
                var torus4 = CreateCTOR(
                  angle,
                    bigHeight - bigWidth / 2,
                    bigHeight + bigWidth / 2,
                    0,
                    5,
                    7,
                    1,
                    new GeDirection3d(vec10),
                    2,
                    dir5,
                    1,
                    cyli2.GetPoint(1).Axis.Location);


                var newZ1 =  torus4.GetPoint(2).Axis.Location;
               // As on the first side, the length is the distance between the two elbow ends on
               // this side.
               double length61 = newZ1.DistanceTo(code3);
                var vec11 = newZ1 - code3;
                CreateCYLI(bigWidth, length61, 0, 5, 7, 1, newZ1, 1, new GeDirection3d(vec11));

                //创建子结构

                var sub = CreateSUBS(  );

                //创建盾体底板
                var longBox = CreateCYLI(bigWidth, 2*smallHeight, 0, 5, 7, 0, new GePoint3d(0, 0, -smallHeight), 0, GeDirection3d.DOrigin);
                // MPOSTW takes the beam and DX; the shield is positioned from the beam's Pos only
                // after this call.
                MPOSTW(longBox,GeDirection3d.DX);

                 //移动梯子，将左下角点移动到
                shield.Pos = longBox.Pos;
                // Both coordinate systems use point 4's direction, so this displacement is a
                // translation by point 0 minus point 4. For example, if point 4 sits at (0,0,500)
                // and point 0 at (0,0,0), the shield moves down by 500.
                var tf = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(shield.GetPoint(4).Axis.Location, shield.GetPoint(4).Axis.Direction), new GeGeneralCoordinateSystem3d(shield.GetPoint(0).Axis.Location, shield.GetPoint(4).Axis.Direction));
               
                shield.TransformBy(tf);
                // The shield is raised by a quarter of bigWidth after it is aligned.
                shield.Pos = shield.Pos.Translated(new GeVector3d(0, 0, bigWidth / 4));
                 //创建盾体其他三个挡板
                var backZ = -shield.Pos.Z;
                // backZ is read after the raise, so the lift changes this offset as well.
                var newShield = CreateBOX(100 +bigHeight + bigWidth / 2, bigWidth, 2 * smallHeight + bigWidth / 2, 2, 2, 4, 0, shield.Pos, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
                // The copy is moved along X by twice the negated Z of the shield. For example, a
                // shield at Z = 150 shifts the copy by -300 in X.
                newShield.Pos = shield.Pos.Translated(new GeVector3d(2*backZ, 0, 0));

                // This box has fixed sizes and is placed from the second shield, offset by -backZ
                // in X and by amounts tied to bigWidth in Y and Z.
                var thirdShield = CreateBOX(610,600 , 2 * smallHeight + 200, 2, 2, 4, 0, newShield.Pos, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
                thirdShield.Pos = thirdShield.Pos.Translated(new GeVector3d(-backZ, bigWidth / 2 - 300, bigWidth / 4  - 100) );
                // The fourth box is anchored at point 6 of the third box and then lifted 200 in Z.
                var fourthShield = CreateBOX(610, 600, 2100, 1, 4, 5, 6, thirdShield.GetPoint(6).Axis.Location, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
                fourthShield.Pos = fourthShield.Pos.Translated(new GeVector3d(0, 0, 200));

               
               
                
                

                // The substructure is placed at the end of cylinder 1 before it is cloned, so the
                // clone starts with the same contents.
                sub.Pos = tube1_cylinder1.GetPoint(2).Axis.Location;
               // Because the cast uses as, the clone must be a SubStruct for the following Pos
               // assignment to succeed.
               var sub2  =( sub.DeepClone() as SubStruct);
                sub2.Pos = tube1_cylinder2.GetPoint(1).Axis.Location;
                // Only the clone, placed at point 1 of cylinder 2, is passed to AddSub of the
                // shared m_newStruct here.
                m_newStruct.AddSub(sub2);
        }

        /// <summary>
        /// This method matches MSTEPIW except for the OPID height added to the shield and beam, the
        /// elbow's Y offset, and the extra box; it makes no MPOSTW call.
        /// </summary>
        private void MSTEPOW(GTDesBox box, GTDesCylinder cyli1, GTDesCylinder cyli2)
        {
            double bigWidth = ASLDefaultDatas.Instance.HD;
            double smallWidth = ASLDefaultDatas.Instance.HI;
            double bigHeight = ASLDefaultDatas.Instance.HER;
            double smallHeight = ASLDefaultDatas.Instance.HC;
            // OPID lengthens the shield and beam, while KPT and FT size the extra box under the
            // beam.
            double opid = ASLDefaultDatas.Instance.OPID;
            double kpt = ASLDefaultDatas.Instance.KPT;
            double ft = ASLDefaultDatas.Instance.FT;

            //盾体
            var shield = CreateBOX(100 + bigHeight + bigWidth / 2, bigWidth, 2 * smallHeight + bigWidth / 2 + opid, 2, 2, 4, 0, GePoint3d.MaxValue, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
     
            //右上第一弯头--中弯头
            var curveTubeElbow1 = CreateCTOR(90, bigHeight - bigWidth / 2, bigHeight + bigWidth / 2,0, 5,7,1, -GeDirection3d.DX,2,-GeDirection3d.DZ,2, box .Pos);
            // The Y shift is 75 - bigWidth / 2 rather than 75 + smallWidth. With bigWidth 50, it
            // is 50.
            curveTubeElbow1.Pos = curveTubeElbow1.Pos.Translated(new GeVector3d(-305 - bigWidth / 2 - bigHeight,75-bigWidth/2,smallHeight * 2 - bigHeight + 5));

            //计算各个对象的方位点
            //1.左上大弯头
            var x1 =  -(curveTubeElbow1.Pos).X;
            // As in MSTEPIW, this elbow is the mirror image of elbow 1 across X = 0.
            var curveTubeElbow2 = CreateCTOR(
                90, 
                bigHeight - bigWidth / 2,
                bigHeight + bigWidth / 2,
                0,
                5,
                7,
                1,
                GeDirection3d.DX,
                2,
                -GeDirection3d.DZ,
                0,
                curveTubeElbow1.Pos.Translated(new GeVector3d(2*x1,0,0)));

            //绑定左中线柱体，主要是为了准确定位自己.定义局部坐标系
            var tube1_cylinder1 = CreateCYLI(bigWidth, 100, 0, 5, 7, 1, curveTubeElbow1.GetPoint(1).Axis.Location, 1, GeDirection3d.DX);
            var tube1_cylinder2 = CreateCYLI(bigWidth, 100, 0, 5, 7, 2, curveTubeElbow2.GetPoint(1).Axis.Location, 1, GeDirection3d.DX);
            var tube1_cylinder3 = CreateCYLI(bigWidth, smallHeight / 2 - bigHeight, 0, 5, 7, 1, curveTubeElbow1.GetPoint(2).Axis.Location, 1, GeDirection3d.DOrigin);
            var tube1_cylinder4 = CreateCYLI(bigWidth, smallHeight / 2 - bigHeight, 0, 5, 7, 1, curveTubeElbow2.GetPoint(2).Axis.Location, 1, GeDirection3d.DOrigin);
            var cylinderCode = (cyli1.GetPoint(1)).Axis.Location;
            //计算三角片一,也即关键的点准线
            var dir = new GeDirection3d(cylinderCode - tube1_cylinder4.GetPoint(2).Axis.Location);
            var code1 = (tube1_cylinder4.GetPoint(2)).Axis.Location;
            var vec1 = code1 - tube1_cylinder4.GetPoint(0).Axis.Location;
            var vec2 = cylinderCode - tube1_cylinder4.GetPoint(2).Axis.Location;
            // This angle is in degrees, between cylinder 4's axis and the line toward cyli1's
            // point 1.
            double angle = vec1.AngleTo(vec2) / System.Math.PI * 180;
            var curveTubeElbow3 = CreateCTOR(
                angle,
                 bigHeight - bigWidth / 2,
                bigHeight + bigWidth / 2,
                0,
                5,
                7,
                1,
                GeDirection3d.DZ,
                2,
                dir,
                1,
                tube1_cylinder4.GetPoint(2).Axis.Location);

            var code2 = curveTubeElbow3.GetPoint(2).Axis.Location;
         
            var dir2 = new GeDirection3d(code2 - cylinderCode);
            var vec3 = cylinderCode - cyli1.GetPoint(0).Axis.Location;
            var vec4 = code2 - cylinderCode;
            // This angle is taken at cyli1, between its axis and the line to the end of elbow 3.
            angle = vec3.AngleTo(vec4) / System.Math.PI * 180;
            var vec5 = cyli1.GetPoint(0).Axis.Location - cyli1.GetPoint(1).Axis.Location;
          
          
            var torus3 = CreateCTOR(
                  angle,
                    bigHeight - bigWidth / 2,
                    bigHeight + bigWidth / 2,
                    0,
                    5,
                    7,
                    1,
                    new GeDirection3d(vec5),
                    2,
                    dir2,
                    1,
                    cyli1.GetPoint(1).Axis.Location);

            // 得到第四个切面的中心和上一个的距离
               var newZ = torus3. GetPoint(2).Axis.Location;
               // The length of the connecting tube is the gap between the ends of elbow 3 and
               // torus3.
               double length51 = newZ.DistanceTo(code2);

               var vec6 = newZ - code2;
                CreateCYLI(bigWidth, length51, 0, 5, 7, 1, newZ, 1, new GeDirection3d(vec6));

                //计算角点，关键的准线

                var cylinder2code = (cyli2.GetPoint(1)).Axis.Location;
                var dir4 = new GeDirection3d(cylinder2code - tube1_cylinder3.GetPoint(2).Axis.Location);

                var vec7 = tube1_cylinder3.GetPoint(2).Axis.Location - tube1_cylinder3.GetPoint(0).Axis.Location;
                var vec8 = cylinder2code - tube1_cylinder3.GetPoint(2).Axis.Location;

                // This side repeats the same steps toward cyli2, starting from cylinder 3.
                angle = vec7.AngleTo(vec8) / System.Math.PI * 180;

                var curveTubeElbow4 = CreateCTOR(
                    angle,
                    bigHeight - bigWidth / 2,
                    bigHeight + bigWidth / 2,
                    0,
                    5,
                    7,
                    1,
                    GeDirection3d.DZ,
                    2,
                    dir4,
                    1,
                    tube1_cylinder3.GetPoint(2).Axis.Location);

                var code3 = curveTubeElbow4.GetPoint(2).Axis.Location;

                var dir5 = new GeDirection3d(code3 - cylinder2code);
                
                var vec9 = cylinder2code - cyli2.GetPoint(0).Axis.Location;
                var vec10 = code3 - cylinder2code;
                angle = vec9.AngleTo(vec10) / System.Math.PI * 180;

                var vec11 =   cyli2.GetPoint(0).Axis.Location - cyli2.GetPoint(1).Axis.Location;
                var torus4 = CreateCTOR(
                  angle,
                    bigHeight - bigWidth / 2,
                    bigHeight + bigWidth / 2,
                    0,
                    5,
                    7,
                    1,
                    new GeDirection3d(vec11),
                    2,
                    dir5,
                    1,
                    cyli2.GetPoint(1).Axis.Location);


                var newZ1 =  torus4.GetPoint(2).Axis.Location;
               // This length is the gap between the ends of elbow 4 and torus4.
               double length61 = newZ1.DistanceTo(code3);
                var vec12 = newZ1 - code3;
                CreateCYLI(bigWidth, length61, 0, 5, 7, 1, newZ1, 1, new GeDirection3d(vec12));

                //创建子结构

                var sub = CreateSUBS( );

                //创建盾体底板
                //横梁

                var recBeam = CreateCYLI(bigWidth, 2 * smallHeight + opid, 0, 5, 7, 0, new GePoint3d(0, 0, -smallHeight - opid / 2), 0, GeDirection3d.DOrigin);
             
                // The extra box is anchored at point 2 of the beam and is opid - ft high, so it
                // has no positive height unless OPID exceeds FT.
                var smallBeam = CreateBOX(kpt, 2*bigWidth, opid-ft, 0, 5, 7, 6, recBeam.GetPoint(2).Axis.Location, 2, GeDirection3d.DX);
                // It is then shifted along Y by bigWidth / 2 - kpt / 2. For example, with bigWidth
                // 50 and kpt 10, that is 20.
                MoveNode(smallBeam, GeDirection3d.DY, bigWidth / 2 - kpt / 2);
               
                





                 //移动梯子，将左下角点移动到
                shield.Pos = recBeam.Pos;
                // As in MSTEPIW, the shield starts at the beam's Pos and is moved by point 0 minus
                // point 4.
                var tf = GeTransformation3d.Displacement(new GeGeneralCoordinateSystem3d(shield.GetPoint(4).Axis.Location, shield.GetPoint(4).Axis.Direction), new GeGeneralCoordinateSystem3d(shield.GetPoint(0).Axis.Location, shield.GetPoint(4).Axis.Direction));
               
                shield.TransformBy(tf);
                shield.Pos = shield.Pos.Translated(new GeVector3d(0,0,bigWidth/4));
                 //创建盾体其他三个挡板
                var backZ =-shield.Pos.Z;
                var newShield = CreateBOX(100 + bigHeight + bigWidth / 2,bigWidth, 2 * smallHeight + bigWidth / 2 + opid, 2, 2, 4, 0, shield.Pos, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
                // The second shield is moved along X by twice the negated Z of the first shield.
                newShield.Pos = shield.Pos.Translated(new GeVector3d(2 * backZ, 0, 0));

                var thirdShield = CreateBOX(610,600 , 2 * smallHeight + 200, 2, 2, 4, 0, newShield.Pos, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
                thirdShield.Pos = thirdShield.Pos.Translated(new GeVector3d(-backZ, bigWidth / 2 - 300, bigWidth / 4  - 100) );
                // The fourth box is anchored at point 6 of the third box and then lifted 200.
                var fourthShield = CreateBOX(610,600 , 2100, 1, 4, 5, 6, thirdShield.GetPoint(6).Axis.Location, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
                fourthShield.Pos = fourthShield.Pos.Translated(new GeVector3d(0, 0, 200));

               
               
                
                

                sub.Pos = tube1_cylinder1.GetPoint(2).Axis.Location;
               // As before, the clone must be a SubStruct, and only the clone is added to
               // m_newStruct.
               var sub2  =( sub.DeepClone() as SubStruct);
                sub2.Pos = tube1_cylinder2.GetPoint(1).Axis.Location;
                m_newStruct.AddSub(sub2);
        }
    }
}
