/*
 * Tests of the structural-model import parsers (STAAD, Midas MGT, SAP2000 S2K) and of the pipe
 * exports (PCF, CAESAR II neutral file). Each parser test hands its text to the parser through a
 * StringReader, calls Run, and then reads the Unit, Points, Elements and Sections it filled.
 * Points are indexed by joint or node number minus one. The export tests build a pipe inside a
 * design module over a MemoryProject, write to a temporary file or directory, read the lines back
 * and delete them in a finally block. CaesarElements and CopyBranch let two tests compare the
 * element count of one branch with that of two. The fatigue test swaps the static MaterialSet
 * instance and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Pelretec.Design.Pipe;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Plugin.AlviRen;
using Pelretec.Plugin.STAADReader;
using Pelretec.Stress.StressInterface;
using Xunit;
using Module = Pelretec.FrameWork.Module;

namespace Pelretec.Tests
{
    // The parsers report bad lines through ErrorManager, which starts the Application singleton.
    [Collection("Application")]
    public class PluginTests
    {

        [Fact]
        public void StaadFileGivesJointsMembersAndSections()
        {
            // Joints 1 and 2 share a line, split by the semicolon. "3 0 0 3 5 6 0 3" gives joint 3
            // at (0,0,3) and joint 5 at (6,0,3), and joint 4 is generated between them. "2 3 4 3"
            // is member 2 from joint 3 to joint 4, run on to member 3.
            string text =
                "STAAD SPACE\n" +
                "UNIT METER KN\n" +
                "JOINT COORDINATES\n" +
                "1 0 0 0; 2 4 0 0\n" +
                "3 0 0 3 5 6 0 3\n" +
                "MEMBER INCIDENCES\n" +
                "1 1 2; 2 3 4 3\n" +
                "MEMBER PROPERTY AMERICAN\n" +
                "1 TO 3 TABLE ST W12X26\n" +
                "FINISH\n";
            // The parser is disposed at the end of the using block. The StringReader stands where
            // a file reader would.
            using (StdFileParser parser = new StdFileParser(new StringReader(text)))
            {
                parser.Run();

                Assert.Equal("METER", parser.Unit.LengthUnit);
                // "3 0 0 3 5 6 0 3" fills joints 3..5 evenly along X
                Assert.Equal(5, parser.Points.Count);
                // Points[3] is joint 4, halfway between joints 3 and 5: X = (0 + 6) / 2 = 3. It
                // keeps the Z of 3 that both ends share.
                Assert.Equal(3.0, parser.Points[3].Point.X, 9);
                Assert.Equal(3.0, parser.Points[3].Point.Z, 9);
                Assert.Equal(6.0, parser.Points[4].Point.X, 9);
                // "2 3 4 3" generates members 2..3 with both ends stepping by one
                List<Element> elements = parser.Elements;
                Assert.Equal(3, elements.Count);
                // Member 2 runs from joint 3 to joint 4. Member 3 steps each end by one, so it
                // runs from 4 to 5.
                FrameElement last = (FrameElement)elements[2];
                Assert.Equal(3, last.Seq);
                Assert.Equal(4, last.StartNode);
                Assert.Equal(5, last.EndNode);
                // "1 TO 3 TABLE ST W12X26" names a single section for all three members, so the
                // list holds one entry and every member points to section 1.
                Assert.Single(parser.Sections);
                Assert.Equal("W12X26", parser.Sections[0].Name);
                foreach (Element element in elements)
                {
                    Assert.Equal(1, element.ProSeq);
                }
            }
        }

        [Fact]
        public void StaadJointsListedOutOfOrderKeepTheirNumbers()
        {
            string text =
                "STAAD SPACE\n" +
                "UNIT METER KN\n" +
                "JOINT COORDINATES\n" +
                "3 0 0 3; 1 0 0 0\n" +
                "2 4 0 0\n" +
                "FINISH\n";
            using (StdFileParser parser = new StdFileParser(new StringReader(text)))
            {
                // The joints come as 3, 1, 2. The list is still filled by joint number, not by
                // reading order.
                parser.Run();

                // joint n sits at index n-1 whatever the order the joints are listed in
                Assert.Equal(3, parser.Points.Count);
                // The Seq values read 1, 2, 3 in index order. This shows that each joint was
                // placed at Seq - 1.
                Assert.Equal(new[] { 1, 2, 3 }, parser.Points.ConvertAll(p => p.Seq).ToArray());
                // Index 1 holds joint 2, which came last, at X = 4. Index 2 holds joint 3, which
                // came first, at Z = 3.
                Assert.Equal(4.0, parser.Points[1].Point.X, 9);
                Assert.Equal(3.0, parser.Points[2].Point.Z, 9);
            }
        }

        [Fact]
        public void MidasSectionsOfEveryTypeAreRead()
        {
            // Three sections. The BOX1 record of VALUE type goes on over a second line of bare
            // numbers. The test checks that this line is not read as a section of its own.
            string text =
                "*SECTION    ; Section\n" +
                "     1, DBUSER    , H400, CC, 0, 0, 0, 0, 0, 0, YES, H  , 2, 400, 200, 8, 13, 0, 0, 0, 0, 0, 0\n" +
                "     2, VALUE     , BOX1, CC, 0, 0, 0, 0, 0, 0, YES, NO, B  , 2, 0.3, 0.2, 0.01, 0.01, 0, 0, 0, 0, 0, 0\n" +
                "       0.01, 0.005, 0.005, 0.0001, 0.00005, 0.00002\n" +
                "     3, DBUSER    , H300, CC, 0, 0, 0, 0, 0, 0, YES, H  , 2, 300, 150, 6.5, 9, 0, 0, 0, 0, 0, 0\n";
            using (MgtFileParser parser = new MgtFileParser(new StringReader(text)))
            {
                parser.Run();

                // the VALUE section's second line stays with it
                Assert.Equal(new[] { "H400", "BOX1", "H300" }, parser.Sections.ConvertAll(s => s.Name).ToArray());
                // The second section read is numbered 2, the first field of its record line.
                Assert.Equal(2, parser.Sections[1].Seq);
            }
        }

        [Fact]
        public void MidasTextGivesNodesAndElementsByType()
        {
            // The node numbers begin at 3, so the slots for nodes 1 and 2 get no point. The plate
            // lists four nodes, 3 to 6.
            string text =
                "*UNIT\n" +
                "   KN, M, KJ, C\n" +
                "*NODE    ; Nodes\n" +
                "     3, 0, 0, 0\n" +
                "     4, 0, 0, 5\n" +
                "     5, 6, 0, 5\n" +
                "     6, 6, 0, 0\n" +
                "*ELEMENT    ; Elements\n" +
                "     1, BEAM  ,    1,     1,     3,     4,     0\n" +
                "     2, PLATE ,    1,     2,     3,     4,     5,     6,     1,     0\n";
            using (MgtFileParser parser = new MgtFileParser(new StringReader(text)))
            {
                parser.Run();

                Assert.Equal("M", parser.Unit.LengthUnit);
                // node n sits at index n-1; the numbers below 3 stay empty
                Assert.Equal(6, parser.Points.Count);
                Assert.Null(parser.Points[0]);
                // Index 4 is node 5, at (6, 0, 5).
                Assert.Equal(5.0, parser.Points[4].Point.Z, 9);
                // The BEAM record becomes a FrameElement whose start and end are the fifth and
                // sixth fields, 3 and 4.
                FrameElement beam = Assert.IsType<FrameElement>(parser.Elements[0]);
                Assert.Equal(3, beam.StartNode);
                Assert.Equal(4, beam.EndNode);
                PlanarElement plate = Assert.IsType<PlanarElement>(parser.Elements[1]);
                // For the plate, ProSeq comes from the fourth field (2), and ForthNode is the last
                // of its four nodes, 6.
                Assert.Equal(2, plate.ProSeq);
                Assert.Equal(6, plate.ForthNode);
            }
        }

        [Fact]
        public void Sap2000TablesGiveUnitJointsAndFrames()
        {
            string text =
                "TABLE:  \"PROGRAM CONTROL\"\n" +
                "   ProgramName=SAP2000   CurrUnits=\"KN, m, C\"\n" +
                "TABLE:  \"JOINT COORDINATES\"\n" +
                "   Joint=1   CoordSys=GLOBAL   GlobalX=0   GlobalY=0   GlobalZ=0\n" +
                "   Joint=2   CoordSys=GLOBAL   GlobalX=0   GlobalY=0   GlobalZ=4\n" +
                "TABLE:  \"CONNECTIVITY - FRAME\"\n" +
                "   Frame=1   JointI=1   JointJ=2\n";
            using (S2kFileParser parser = new S2kFileParser(new StringReader(text)))
            {
                parser.Run();

                // The length unit is the second item of CurrUnits ("KN, m, C"), kept in lower case
                // as written.
                Assert.Equal("m", parser.Unit.LengthUnit);
                // frame ends are joint Seq numbers: the joint they name sits at index Seq-1
                FrameElement frame = (FrameElement)parser.Elements[0];
                // Frame 1 joins joints 1 and 2, so Points[0] sits at Z = 0 and Points[1] at Z = 4.
                Assert.Equal(0.0, parser.Points[frame.StartNode - 1].Point.Z, 9);
                Assert.Equal(4.0, parser.Points[frame.EndNode - 1].Point.Z, 9);
                Assert.Equal(frame.EndNode, parser.Points[frame.EndNode - 1].Seq);
            }
        }

        [Fact]
        public void MidasModelBecomesAStructureWhoseSectionsJoinTheNodes()
        {
            string text =
                "*UNIT\n" +
                "   KN, M, KJ, C\n" +
                "*NODE\n" +
                "     1, 0, 0, 0\n" +
                "     2, 0, 0, 3\n" +
                "*ELEMENT\n" +
                "     1, BEAM  ,    1,     1,     1,     2,     0\n";
            using (MgtFileParser parser = new MgtFileParser(new StringReader(text)))
            {
                parser.Run();
                // The prefix gives the structure its name, "/M1" below.
                InputConfig input = new InputConfig();
                input.PrefixName = "M1";
                // AlviRenServicer is internal: the converter's window makes it the same way
                Type servicerType = typeof(MgtFileParser).Assembly.GetType("Pelretec.Plugin.AlviRen.AlviRenServicer");
                // The servicer is built from the parser, a null fourth argument, the default
                // converter settings and the input settings. CreateNode is then called on it by
                // reflection.
                object servicer = Activator.CreateInstance(servicerType, parser, null, AlviRenConfig.DefaultConfig, input);
                Struct structure = (Struct)servicerType.GetMethod("CreateNode").Invoke(servicer, null);

                // STRU / FRMW / SBFR (the sections in no group) / SCTN, in mm
                Assert.Equal("/M1", structure.Name);
                StructSection column = (StructSection)structure.SubObjects[0].SubObjects[0].SubObjects[0];
                Assert.Equal(0.0, column.StartPosition.Z, 6);
                // The beam's 3 m rise between nodes 1 and 2 comes out as 3000 in millimetres.
                Assert.Equal(3000.0, column.EndPosition.Z, 6);
            }
        }

        [Fact]
        public void PcfExportWritesThePipelineAndBothOpenEndsOfItsBranch()
        {
            Pelretec.Design.Pipe.Pipe pipe = new Pelretec.Design.Pipe.Pipe();
            pipe.Name = "/P1";
            // a design module whose database holds nothing: the pipe has no spec, the branch ends
            // connect to nothing
            PelretecAccessor accessor = new PelretecAccessor();
            new Module(new MemoryProject(), Module.DesignModule, pipe, accessor);
            pipe.Accessor = accessor;
            pipe.AddSub(new Branch());
            // GetTempFileName creates an empty file. WriteToFile writes the PCF text into it, and
            // the finally block deletes it whatever the asserts do.
            string file = Path.GetTempFileName();
            try
            {
                // PCFTrans is internal: the PCF job makes it from the selected node the same way
                Type transType = typeof(StdParser).Assembly.GetType("Pelretec.Plugin.PCFInterface.PCFTrans");
                object trans = Activator.CreateInstance(transType, (NodeObject)pipe);
                transType.GetMethod("WriteToFile").Invoke(trans, new object[] { file });

                List<string> lines = new List<string>(File.ReadAllLines(file));
                Assert.Contains("PIPELINE-REFERENCE /P1", lines);
                // One END-CONNECTION-NULL line is written for each unconnected end of the single
                // branch, its head and its tail, giving two.
                Assert.Equal(2, lines.FindAll(delegate(string line) { return line == "END-CONNECTION-NULL"; }).Count);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CaesarExportWritesEverySectionOfTheNeutralFileForAPipe()
        {
            Pelretec.Design.Pipe.Pipe pipe = new Pelretec.Design.Pipe.Pipe();
            pipe.Name = "/P1";
            PelretecAccessor accessor = new PelretecAccessor();
            new Module(new MemoryProject(), Module.DesignModule, pipe, accessor);
            pipe.Accessor = accessor;
            pipe.AddSub(new Branch());
            // A fresh random directory under the temp path keeps the fixed file name P1.cii from
            // meeting a file from another run. The finally block deletes the directory with its
            // contents.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                // what StressTrans.WriteFile does with the collected pipe for the "cii" type
                ComponentCollection collection = new ComponentCollection(pipe);
                StressParam param = new StressParam();
                param.Path = dir;
                param.strFileName = "P1.cii";
                // CreateFile writes the neutral file to Path joined with strFileName, which is
                // read back below.
                new CaesarIIVer4().CreateFile(collection.CellCollect, param);

                List<string> lines = new List<string>(File.ReadAllLines(Path.Combine(dir, "P1.cii")));
                Assert.Equal("#$ VERSION", lines[0]);
                Assert.Contains("#$ ELEMENTS", lines);
                // The file opens with the VERSION section and ends with the COORDS section header,
                // and an ELEMENTS section lies between them.
                Assert.Equal("#$ COORDS", lines[lines.Count - 1]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The element count the CAESAR II neutral file of the pipe's collected cells
        /// gives, as StressTrans.WriteFile writes it for the "cii" type.</summary>
        private static int CaesarElements(Pelretec.Design.Pipe.Pipe pipe)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                StressParam param = new StressParam();
                param.Path = dir;
                param.strFileName = "P1.cii";
                new CaesarIIVer4().CreateFile(new ComponentCollection(pipe).CellCollect, param);
                List<string> lines = new List<string>(File.ReadAllLines(Path.Combine(dir, "P1.cii")));
                // The element count is the first space-separated field of the line after "#$
                // CONTROL". The line is trimmed first so that leading spaces do not give an empty
                // first field.
                return int.Parse(lines[lines.IndexOf("#$ CONTROL") + 1].Trim().Split(' ')[0]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>A second branch in the first one's pipe: the same components moved by the
        /// offset, from the head to the tail given.</summary>
        private static Branch CopyBranch(Branch first, Pelretec.Graphics.GeometricProcessor.GePoint3d head, Pelretec.Graphics.GeometricProcessor.GePoint3d tail, Pelretec.Graphics.GeometricProcessor.GeVector3d offset, int nId)
        {
            // The cast assumes the first branch's accessor is a PelretecAccessor. Its HashCache
            // gets each new object under its Id.
            PelretecAccessor accessor = (PelretecAccessor)first.Accessor;
            Branch second = new Branch();
            second.Id = new ObjectId("=3/" + nId);
            first.Owner.AddSub(second);
            accessor.HashCache[second.Id] = second;
            // The copy takes the first branch's pipe spec and head tube, so its components draw on
            // the same catalogue entries.
            second.Pspec = first.Pspec;
            second.Hstube = first.Hstube;
            foreach (Pelretec.Graphics.GeometricProcessor.GePoint3d end in new[] { head, tail })
            {
                Pelretec.Graphics.GeometricModel.GmPPoint port = new Pelretec.Graphics.GeometricModel.GmPPoint();
                // The head port faces -X and the tail port +Y.
                port.Axis = new Pelretec.Graphics.GeometricProcessor.GeAxis3d(end, end == head ? Pelretec.Graphics.GeometricProcessor.GeDirection3d.DX.Reversed() : Pelretec.Graphics.GeometricProcessor.GeDirection3d.DY);
                port.Bore = 100;
                if (end == head)
                    second.SetBranchHeadPort(port);
                else
                    second.SetBranchTailPort(port);
            }
            foreach (PipeComponent comp in first.SubObjects)
            {
                PipeComponent copy = new PipeComponent();
                // Ids run on from nId. The branch is "=3/nId" and its components take nId+1, nId+2
                // and so on. For example, 9000 gives =3/9000, then =3/9001, =3/9002 for two
                // components.
                copy.Id = new ObjectId("=3/" + (++nId));
                second.AddSub(copy);
                accessor.HashCache[copy.Id] = copy;
                copy.Type = comp.Type;
                copy.Spref = comp.Spref;
                copy.Lstube = comp.Lstube;
                copy.Arrive = comp.Arrive;
                copy.Leave = comp.Leave;
                // Each component keeps its type, spec, leaving tube and Arrive/Leave ports, and
                // only its position is shifted. With offset (0,5000,0), the valve at (1000,0,0)
                // lands at (1000,5000,0).
                copy.Pos = comp.Pos + offset;
            }
            return second;
        }

        [Fact]
        public void CaesarExportOfAPipeWritesEachOfItsBranchesOnce()
        {
            // a branch from (0,0,0): a valve at 1000, an elbow at 2000 turning to +Y, its tail at
            // (2000,1000,0)
            Branch first = DraftIsoTests.CreateBranch();
            Pelretec.Design.Pipe.Pipe pipe = (Pelretec.Design.Pipe.Pipe)first.Owner;
            // nOne is the element count for the single branch. The rest of the test measures
            // against it.
            int nOne = CaesarElements(pipe);
            Assert.True(nOne > 0);

            // the same run 5000 along Y, connected to nothing: both runs are written
            Pelretec.Graphics.GeometricProcessor.GeVector3d offset = new Pelretec.Graphics.GeometricProcessor.GeVector3d(0, 5000, 0);
            CopyBranch(first, new Pelretec.Graphics.GeometricProcessor.GePoint3d(0, 5000, 0), new Pelretec.Graphics.GeometricProcessor.GePoint3d(2000, 6000, 0), offset, 9000);
            // The copy has no Href or Tref, so it is walked as a separate run and the count
            // doubles.
            Assert.Equal(2 * nOne, CaesarElements(pipe));
        }

        [Fact]
        public void CaesarExportOfTwoChainedBranchesWritesTheSecondOnce()
        {
            Branch first = DraftIsoTests.CreateBranch();
            Pelretec.Design.Pipe.Pipe pipe = (Pelretec.Design.Pipe.Pipe)first.Owner;
            int nOne = CaesarElements(pipe);
            // a second run from the first one's tail at (2000,1000,0), its head connected there
            Branch second = CopyBranch(first, new Pelretec.Graphics.GeometricProcessor.GePoint3d(2000, 1000, 0), new Pelretec.Graphics.GeometricProcessor.GePoint3d(4000, 2000, 0), new Pelretec.Graphics.GeometricProcessor.GeVector3d(2000, 1000, 0), 9100);
            // The two branches are linked both ways: the first one's tail refers to the second,
            // and the second one's head to the first.
            first.Tref = second.Id;
            second.Href = first.Id;
            // walked as one run: the first one's tail and the second one's head, where they join,
            // give no node, so one element fewer than the two runs apart
            Assert.Equal(2 * nOne - 1, CaesarElements(pipe));
        }

        [Fact]
        public void StaadImportGivesAFrameworkWithOneSubFrameworkALevel()
        {
            // the node types come from ROOT\config\ClassRelation.xml, read once per process
            using (TestRoot root = new TestRoot("<ClassRelation><Types>" +
                "<FRMW ClassName=\"Pelretec.Design.StructDomain.FrameWork\" Module=\"DESI\" />" +
                "<SBFR ClassName=\"Pelretec.Design.StructDomain.SubFrameWork\" Module=\"DESI\" />" +
                "</Types><Relations/><STypes/></ClassRelation>"))
            {
                string file = Path.Combine(root.Root, "model.std");
                File.WriteAllText(file,
                    "UNIT METER KN\n" +
                    "JOINT COORDINATES\n" +
                    "1 0 0 0; 2 0 3 0; 3 4 3 0\n" +
                    "MEMBER INCIDENCES\n" +
                    "1 1 2; 2 2 3\n" +
                    "FINISH\n");
                NodeObject design;
                NodeObject cata;
                // Parse reads the file and hands back the design tree and the catalogue node
                // through its out parameters. The last argument is passed empty.
                StdParser.Parse(new FileInfo(file), out design, out cata, "");

                // STAAD's Y is the height, in mm here: the column rises from level 0 to 3000, the beam lies at 3000
                Assert.Equal("FRMW", design.Type);
                // One sub-framework is made for each member here: the column in the first and the
                // beam in the second.
                Assert.Equal(2, design.SubObjects.Count);
                StructSection column = (StructSection)design.SubObjects[0].SubObjects[0];
                // Joint 2 lies at STAAD Y = 3 m, which becomes Z = 3000 mm.
                Assert.Equal(3000.0, column.EndPosition.Z, 6);
                StructSection beam = (StructSection)design.SubObjects[1].SubObjects[0];
                Assert.Equal(3000.0, beam.StartPosition.Z, 6);
                // Joint 3 lies at X = 4 m, which becomes 4000 mm.
                Assert.Equal(4000.0, beam.EndPosition.X, 6);
            }
        }

        [Fact]
        public void StaadImportRepeatsTheLastJointAndMemberLines()
        {
            using (TestRoot root = new TestRoot("<ClassRelation><Types>" +
                "<FRMW ClassName=\"Pelretec.Design.StructDomain.FrameWork\" Module=\"DESI\" />" +
                "<SBFR ClassName=\"Pelretec.Design.StructDomain.SubFrameWork\" Module=\"DESI\" />" +
                "</Types><Relations/><STypes/></ClassRelation>"))
            {
                string file = Path.Combine(root.Root, "model.std");
                // The unit is MM, so coordinates pass without scaling. "REPEAT 2 0 3000 0" copies
                // the last joint line twice, each time 3000 further along Y. "REPEAT 2 2 2" copies
                // member 1-2 twice, raising both joint numbers by 2 each time.
                File.WriteAllText(file,
                    "UNIT MM KN\n" +
                    "JOINT COORDINATES\n" +
                    "1 0 0 0 2 4000 0 0\n" +
                    "REPEAT 2 0 3000 0\n" +
                    "MEMBER INCIDENCES\n" +
                    "1 1 2\n" +
                    "REPEAT 2 2 2\n" +
                    "FINISH\n");
                NodeObject design;
                NodeObject cata;
                StdParser.Parse(new FileInfo(file), out design, out cata, "");

                // the beam 1-2 at level 0 is repeated at 3000 (joints 3-4) and 6000 (joints 5-6)
                Assert.Equal(3, design.SubObjects.Count);
                for (int i = 0; i < 3; i++)
                {
                    StructSection beam = (StructSection)design.SubObjects[i].SubObjects[0];
                    // The i-th sub-framework holds the i-th beam, lifted from STAAD Y to Z = 3000
                    // * i: 0, 3000 and 6000.
                    Assert.Equal(3000.0 * i, beam.StartPosition.Z, 6);
                    Assert.Equal(3000.0 * i, beam.EndPosition.Z, 6);
                    Assert.Equal(4000.0, beam.EndPosition.X, 6);
                }
            }
        }

        [Fact]
        public void CaesarExportGivesEachCycleCountItsOwnFatigueFactor()
        {
            // the branch's elbow of A106B, the one material of the program's material list: the
            // run from the elbow to the branch's tail takes allowable stresses
            Branch branch = DraftIsoTests.CreateBranch();
            // SubObjects[1] is the branch's elbow. Its spec component gets a material text below.
            Pelretec.Catalogue.CatalogueDomain.Spco spco = ((PipeComponent)branch.SubObjects[1]).GetSpco();
            Pelretec.Catalogue.CatalogueDomain.MaterialText text = new Pelretec.Catalogue.CatalogueDomain.MaterialText();
            text.Id = new ObjectId("=2/9900");
            text.Xtext = "A106B";
            // in the catalogue, beside the elbow's spec
            spco.Owner.Owner.AddSub(text);
            ((PelretecAccessor)spco.Accessor).HashCache[text.Id] = text;
            // The spec component now points to the new text by Id. The text is in the accessor's
            // HashCache, so the Id can be looked up there.
            spco.Matxt = text.Id;
            MaterialDatabase materials = new MaterialDatabase();
            // The material code A106B is tied to CAESAR II id 1, and a material with Id 1 is added
            // to match.
            materials.listCode.Add(new MaterialCode { Name = "A106B", CiiId = 1 });
            materials.listMater.Add(new Material { Id = 1 });
            // The material list is saved as Material.dll in the application path. The finally
            // block deletes it.
            string file = Path.Combine(Application.Instance().ApplicatinPath, "Material.dll");
            // MaterialSet keeps its instance in the static field m_inst. The old value is saved
            // here and put back in the finally block so later tests see it.
            System.Reflection.FieldInfo set = typeof(MaterialSet).GetField("m_inst", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object oldSet = set.GetValue(null);
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                // the material list read again, as at the program's start
                Assert.True(materials.SaveXml(file));
                // A new MaterialSet is made through its non-public constructor, the true argument,
                // so it reads the file just saved.
                set.SetValue(null, Activator.CreateInstance(typeof(MaterialSet), true));
                StressParam param = new StressParam();
                param.Path = dir;
                param.strFileName = "P1.cii";
                // the first temperature's cycle count left at 0, the second's 5000
                param.cycleList[1] = 5000;
                new CaesarIIVer4().CreateFile(new ComponentCollection((Pelretec.Design.Pipe.Pipe)branch.Owner).CellCollect, param);

                List<string> lines = new List<string>(File.ReadAllLines(Path.Combine(dir, "P1.cii")));
                string[] record = lines[lines.IndexOf("#$ ALLOWBLS") + 1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // (2500 / 5000) to the power 0.2
                Assert.Equal(1.0, double.Parse(record[4]), 6);
                Assert.Equal(0.870550, double.Parse(record[5]), 6);
            }
            finally
            {
                set.SetValue(null, oldSet);
                File.Delete(file);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PcfExportWritesAFixedTubeOfTheBranchAsAPipeWithoutACentrePoint()
        {
            // the branch's valve at 1000 made a fixed tube
            Branch branch = DraftIsoTests.CreateBranch();
            ((PipeComponent)branch.SubObjects[0]).Type = "FTUB";
            string file = Path.GetTempFileName();
            try
            {
                Type transType = typeof(StdParser).Assembly.GetType("Pelretec.Plugin.PCFInterface.PCFTrans");
                object trans = Activator.CreateInstance(transType, (NodeObject)branch);
                transType.GetMethod("WriteToFile").Invoke(trans, new object[] { file });

                // its record: the type, two end points, the SKEY and its item code
                List<string> lines = new List<string>(File.ReadAllLines(file));
                // The item code is the fifth line of the record, so the record's type line lies
                // four lines above it. If the item code line is not found, IndexOf gives -1, and
                // lines[-5] throws, failing the test.
                int at = lines.IndexOf("    ITEM-CODE  VALV100") - 4;
                Assert.Equal("PIPE", lines[at]);
                Assert.Equal("    FABRICATION-ITEM", lines[at + 5]);
                // Line at+5 is FABRICATION-ITEM. The line after it must not start a CENTRE-POINT
                // entry, which a fixed tube written as PIPE should not have.
                Assert.False(lines[at + 6].StartsWith("    CENTRE-POINT"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
