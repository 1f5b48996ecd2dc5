/*
 * Runs the XML readers in Utility on a small process definition and on instance XML, and checks
 * what they put into an EntityList. Each test parses its input with Load and calls the Utility
 * methods directly, with no WPF control involved. The shared Pdl definition feeds two tests: one
 * reads each activity's name, place and targets, and the other takes the end state name that
 * AnalysisINS needs.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Xunit;

namespace GALRALIX.XBPM.Design.Wpf.Tests
{
    /// <summary>
    /// The document reading that WorkflowViewContent.LoadData runs before it makes any WPF control,
    /// called in the same way.
    /// </summary>
    public class WorkflowDocumentTests
    {
        /// <summary>
        /// Every location here uses the {X=..,Y=..} form. The decision has two transitions and the
        /// end has none, so changing this text changes what two tests expect.
        /// </summary>
        private const string Pdl =
            "<process><activities>" +
            "<start name='Begin' location='{X=120,Y=10}'><transition to='Review'/></start>" +
            "<sequence name='Review' location='{X=100,Y=90}'><transition to='Check'/>" +
            "<actions><waitsignal id='Approve'/><delay id='Pause'/></actions></sequence>" +
            "<decision name='Check' location='{X=110,Y=260}'><transition to='Fork'/><transition to='Review'/></decision>" +
            "<parallel name='Fork' location='{X=90,Y=380}'><transition to='Finish'/>" +
            "<actions><webservice id='Call'/><subprocess id='Child'/></actions></parallel>" +
            "<end name='Finish' location='{X=110,Y=520}'/>" +
            "</activities></process>";

        /// <summary>
        /// LoadXml throws on malformed XML, so a broken test string fails the test at this point.
        /// </summary>
        private static XmlDocument Load(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        [Fact]
        public void DefinitionGivesEachNodeItsPlaceAndTargets()
        {
            XmlDocument pdlDoc = Load(Pdl);
            // No text or comments sit between the elements in Pdl, so every child node read below
            // is an activity element, in document order.
            XmlNode activities = pdlDoc.SelectSingleNode("process//activities");
            List<string> read = new List<string>();
            foreach (XmlNode activity in activities.ChildNodes)
            {
                Point p = Utility.GetNodeLocation(activity);
                string to;
                // Decisions take the joining reader, which also counts transitions through ref.
                // With Fork and Review it returns Fork|Review with count 2, giving the #2 suffix.
                if (activity.Name == "decision")
                {
                    int count = 0;
                    to = Utility.GetDecisionTransferTo(activity, ref count) + "#" + count;
                }
                else
                {
                    to = Utility.GetTransferTo(activity);
                }
                read.Add(activity.Name + " " + Utility.GetNodeName(activity) + " " + p.X + "," + p.Y + " " + to);
            }

            // The end activity has no transition, so its target is empty and the line ends in a
            // space.
            Assert.Equal(new[] {
                "start Begin 120,10 Review",
                "sequence Review 100,90 Check",
                "decision Check 110,260 Fork|Review#2",
                "parallel Fork 90,380 Finish",
                "end Finish 110,520 " }, read);
            Assert.Equal("Finish", Utility.FindEndStateName(pdlDoc));
        }

        [Fact]
        public void RunPutsEachResultOnItsEntity()
        {
            // Main items carry the process results and detail items carry per-name results. Begin
            // and begin differ only in case, and lookups ignore case, so both land on one entity
            // in order.
            string ins =
                "<instance><main><item result='Created'/><item result='Running'/><item result='Completed'/></main>" +
                "<detail><item name='Begin' result='init'/><item name='begin' result='fina'/>" +
                "<item name='APPROVE' result='close'/></detail></instance>";
            EntityList list = new EntityList();
            string result = "";

            // The end state name read from Pdl is Finish, so the main results are stored on an
            // entity of that name, and result takes the last one, Completed.
            Utility.AnalysisINS(ins, Utility.FindEndStateName(Load(Pdl)), ref list, ref result);

            Assert.Equal("Completed", result);
            Assert.Equal(new[] { "Created", "Running", "Completed" }, list["Finish"].InstanceResults);
            Assert.Equal(new[] { "init", "fina" }, list["Begin"].InstanceResults);
            Assert.Equal(new[] { "close" }, list["Approve"].InstanceResults);
            Assert.Equal(3, list.Count);
        }

        [Fact]
        public void LocationNotInXYFormGivesOrigin()
        {
            // A location without braces and a missing attribute both give the origin rather than
            // throwing.
            XmlNode malformed = Load("<start location='120,10'/>").DocumentElement;
            XmlNode missing = Load("<start/>").DocumentElement;

            Assert.Equal(new Point(0, 0), Utility.GetNodeLocation(malformed));
            Assert.Equal(new Point(0, 0), Utility.GetNodeLocation(missing));
        }

        [Fact]
        public void EmptyInsLeavesListAndResultUntouched()
        {
            EntityList list = new EntityList();
            list.Add(new Entity("Begin"));
            string result = "Created";

            // With an empty string nothing is parsed, so the entity already in the list and the
            // prior result are both kept.
            Utility.AnalysisINS("", "Finish", ref list, ref result);

            Assert.Equal("Created", result);
            Assert.Equal(1, list.Count);
            Assert.Empty(list["Begin"].InstanceResults);
        }

        [Fact]
        public void AddingAKnownNameReplacesTheStoredEntity()
        {
            EntityList list = new EntityList();
            list.Add(new Entity("Begin"));
            Entity again = new Entity("BEGIN");

            list.Add(again);

            Assert.Equal(1, list.Count);
            // The replacing entity takes the old one's position instead of being appended.
            Assert.Same(again, list[0]);
            Assert.Same(again, list["begin"]);
        }

        [Fact]
        public void DetailItemWithoutNameOrResultIsSkipped()
        {
            // The first item has no name and the second has no result, so only Check is stored.
            // With no main element, result keeps its value.
            string ins = "<instance><detail><item result='init'/><item name='Begin'/>" +
                "<item name='Check' result='fina'/></detail></instance>";
            EntityList list = new EntityList();
            string result = "Created";

            Utility.AnalysisINS(ins, "Finish", ref list, ref result);

            Assert.Equal(1, list.Count);
            // The indexer returns null for a name that is not stored rather than throwing.
            Assert.Null(list["Begin"]);
            Assert.Equal(new[] { "fina" }, list["Check"].InstanceResults);
            Assert.Equal("Created", result);
        }

        [Fact]
        public void DecisionTransitionWithoutToLeavesEmptyPart()
        {
            XmlNode decision = Load("<decision><transition to='A'/><transition/><transition to='B'/></decision>").DocumentElement;
            int count = 0;

            // The transition without to adds an empty part between the separators, yet it still
            // counts toward the total of 3.
            Assert.Equal("A||B", Utility.GetDecisionTransferTo(decision, ref count));
            Assert.Equal(3, count);
        }
    }
}
