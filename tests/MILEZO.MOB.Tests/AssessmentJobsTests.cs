using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Plugins.Assessments.Core;
using MILEZO.MOB.Plugins.Assessments.Core.Cards;
using MILEZO.MOB.Plugins.Assessments.Core.Grades;
using MILEZO.MOB.Plugins.Assessments.Core.Infos;
using MILEZO.MOB.Plugins.Assessments.Core.Questions;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Assessment.Enums;
using MILEZO.Shared.Plugins.Assessment.Grader;
using MOB.Common.DB;
using Xunit;
using static MILEZO.MOB.Tests.ProductionJobsTests;
using static MILEZO.MOB.Tests.ControllerResults;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The assessment jobs on the demo farm's breeder house, through the Assessments controllers
    /// as the app's container builds them, and the grading rules of the LayerCommercialGrader
    /// (MILEZO.Shared.Plugins.Assessment.Web) that the grades screen applies. The demo catalogue
    /// asks five questions a bird: feathers (order 0), dirt (1), keel (2), foot (3) and fear (4).
    /// </summary>
    [Collection("demo app")]
    public class AssessmentJobsTests
    {
        readonly DemoApp mApp;

        public AssessmentJobsTests(DemoApp app) => mApp = app;

        /// <summary>
        /// Starts an assessment of the given sample size on "House 5 (Breeder)" as its info
        /// screen does; answers its id.
        /// </summary>
        string Started(string name, int sampleCount)
        {
            string house;
            using (DatabaseUnitOfWork uow = mApp.Get<IDatabaseService>().CreateReadable())
            {
                house = mApp.Get<LocationManager>().GetDataQueryBySelectedFarm(uow).Single(l => l.Name == "House 5 (Breeder)").Id;
            }
            // The assessment screen lists the cards (loading the question catalogue) before "Add".
            Ok(mApp.Get<AssessmentCardController>().GetData());
            var info = mApp.Get<AssessmentInfoController>();
            var form = Ok(info.GetData()).Data;
            Enter(form.Properties, id => info.HandleOnPropertyChanged(id, form), ("name", name), ("location", house),
                  ("samplecount", (decimal)sampleCount), ("hatchtick", new DateTime(DateTime.Today.AddDays(-200).Ticks)), ("assessmentoption", (int)AssessmentOption.BeakType_Intact), ("gender", (int)Gender.Female));
            Ok(info.SetData(form, true));
            return form.Model.Id;
        }

        /// <summary>
        /// Answers the questions of the next birds with the grade chosen for each (bird, question
        /// order), as the question screen saves them page by page.
        /// </summary>
        void Scored(string assessmentId, int birds, Func<int, int, int> grade, int firstBird = 0)
        {
            var questions = mApp.Get<AssessmentQuestionController>();
            for (int bird = firstBird; bird < firstBird + birds; bird++)
            {
                AssessmentQuestionData pages = Ok(questions.GetData(assessmentId, null)).Data;
                for (int page = 0; page < pages.QuestionInfos.Count; page++)
                {
                    AssessmentQuestionInfo question = pages.QuestionInfos[page];
                    question.Answer.QuestionSelectionIndex = grade(bird, question.Question.Order);
                    Ok(questions.SetData(question.Answer, !question.IsNewAnswer, null, page > 0));
                }
            }
        }

        [Fact]
        public void AssessmentOnTheBreederHouseIsScoredListedAndDeleted()
        {
            string id = Started("Flock check", 2);
            Scored(id, 1, (bird, order) => 0);

            AssessmentCard card = Ok(mApp.Get<AssessmentCardController>().GetData()).Data.Datas.Single(c => c.Id == id);
            Assert.Equal(("Flock check", "House 5 (Breeder)", 1, 1), (card.Name, card.LocationName, card.CompletedSampleCount, card.AnswerGroupIndex));

            Scored(id, 1, (bird, order) => 1, 1);
            card = Ok(mApp.Get<AssessmentCardController>().GetData()).Data.Datas.Single(c => c.Id == id);
            Assert.Equal((2, true), (card.CompletedSampleCount, card.IsCompleted));
            BirdListData birds = Ok(mApp.Get<BirdListController>().GetData(id)).Data;
            Assert.Equal(new[] { "Bird 1 5/5", "Bird 2 5/5" }, birds.Datas.Select(b => $"{b.Name} {b.CompletedCount}/{b.TotalCount}"));
            Assert.True(birds.IsCompleted);

            Ok(mApp.Get<AssessmentCardController>().PostDelete(card));
            Assert.DoesNotContain(Ok(mApp.Get<AssessmentCardController>().GetData()).Data.Datas, c => c.Id == id);
        }

        [Fact]
        public void BirdRemovedFromTheBirdListLeavesTheAssessmentUnfinished()
        {
            string id = Started("Bird removal", 3);
            Scored(id, 3, (bird, order) => bird);

            // The list screen takes the swiped row out, then has the controller delete its answers.
            var controller = mApp.Get<BirdListController>();
            BirdListData birds = Ok(controller.GetData(id)).Data;
            BirdListRowData second = birds.Datas[1];
            birds.DeleteRow(1);
            BirdListData left = Ok(controller.PostDelete(id, birds, second)).Data;

            Assert.Equal(("Bird 1, Bird 2", false), (string.Join(", ", left.Datas.Select(b => b.Name)), left.IsCompleted));
            Assert.Equal(2, Ok(controller.GetData(id)).Data.Datas.Count);
            AssessmentCard card = Ok(mApp.Get<AssessmentCardController>().GetData()).Data.Datas.Single(c => c.Id == id);
            Assert.Equal((2, false), (card.CompletedSampleCount, card.IsCompleted));
        }

        [Fact]
        public void GradesOfAScoredAssessmentFollowTheGradingRulesOfEachQuestion()
        {
            // Ten birds: feathers grade 1 on six birds and grade 2 on one, dirt and fear grade 1
            // on eight, keel grade 1 and foot grade 2 on one.
            int[] feathers = { 1, 1, 1, 1, 1, 1, 2, 0, 0, 0 };
            string id = Started("Graded flock", 10);
            Func<int, int, int> grade = (bird, order) =>
                order == 0 ? feathers[bird] : order == 1 || order == 4 ? (bird < 8 ? 1 : 0) : order == 2 ? (bird == 0 ? 1 : 0) : bird == 0 ? 2 : 0;
            Scored(id, 9, grade);

            // Fewer birds than the sample: every question stays undefined.
            GradeData grades = Ok(mApp.Get<GradeOverviewController>().GetData(id)).Data;
            Assert.All(grades.Results.SelectMany(r => r.Answers), q => Assert.Equal(AssessmentState.Undefined, q.QuestionState));

            // The question's state is its worst grade's; 80% of grade 1 needs action for dirt
            // (order 1) but attention for fear (order 4), and 10% needs action for keel (order 2).
            Scored(id, 1, grade, 9);
            grades = Ok(mApp.Get<GradeOverviewController>().GetData(id)).Data;
            Assert.Equal("Graded flock", grades.Title);
            Assert.Equal(new[]
            {
                "Plumage/Feather cover: ActionRequired = Grade 0 30% Good, Grade 1 60% AttentionRequired, Grade 2 10% ActionRequired",
                "Plumage/Dirty plumage: ActionRequired = Grade 0 20% Good, Grade 1 80% ActionRequired",
                "Body condition/Keel bone: ActionRequired = Grade 0 90% Good, Grade 1 10% ActionRequired",
                "Body condition/Foot pads: ActionRequired = Grade 0 90% Good, Grade 2 10% ActionRequired",
                "Behaviour/Fearfulness: AttentionRequired = Grade 0 20% Good, Grade 1 80% AttentionRequired",
            }, grades.Results.SelectMany(r => r.Answers.Select(q => $"{r.QuestionCategory}/{q.QuestionName}: {q.QuestionState} = "
                + string.Join(", ", q.ResultItems.Where(i => i.GradePercentage > 0).Select(i => $"{i.Name} {i.GradePercentage}% {i.GradeState}")))));
        }

        [Fact]
        public void LayerCommercialGraderRulesByGradeAndQuestionOrder()
        {
            const AssessmentState Good = AssessmentState.Good, Attention = AssessmentState.AttentionRequired, Action = AssessmentState.ActionRequired;
            // Each rule: the grade, the question orders it covers, and the state at percentages
            // on both sides of its limits (a percentage equal to a limit takes the milder state).
            var rules = new (int Grade, int[] Orders, (int Percent, AssessmentState State)[] States)[]
            {
                (0, new[] { 0, 4, 18, 21 }, new[] { (0, Good), (100, Good) }),
                (1, new[] { 18 }, new[] { (0, Good), (100, Good) }),
                (1, new[] { 0, 1 }, new[] { (50, Good), (51, Attention), (70, Attention), (71, Action) }),
                (1, new[] { 20 }, new[] { (5, Good), (6, Attention), (10, Attention), (11, Action) }),
                (1, new[] { 2, 3 }, new[] { (0, Good), (1, Attention), (3, Attention), (4, Action) }),
                (1, new[] { 4, 6 }, new[] { (50, Good), (51, Attention), (80, Attention), (81, Action) }),
                (1, new[] { 5, 17, 19 }, new[] { (10, Good), (11, Attention), (30, Attention), (31, Action) }),
                (1, new[] { 7, 9, 12 }, new[] { (30, Good), (31, Attention), (50, Attention), (51, Action) }),
                (1, new[] { 8, 10, 11, 13, 14, 15, 16, 21 }, new[] { (5, Good), (6, Attention), (30, Attention), (31, Action) }),
                (2, new[] { 17, 18 }, new[] { (0, Good), (1, Action) }),
                (2, new[] { 4, 6 }, new[] { (30, Good), (31, Action) }),
                (2, new[] { 0, 1, 7, 9, 12 }, new[] { (5, Good), (6, Action) }),
                (2, new[] { 2, 3, 5, 8, 10, 11, 13, 14, 15, 16, 19, 20, 21 }, new[] { (3, Good), (4, Action) }),
                // Past the last question order, and for an unknown grade, no state is given.
                (1, new[] { 22 }, new[] { (100, AssessmentState.Undefined) }),
                (2, new[] { 22 }, new[] { (100, AssessmentState.Undefined) }),
                (3, new[] { 0 }, new[] { (100, AssessmentState.Undefined) }),
            };
            var grader = new LayerCommercialGrader();

            var wrong = from rule in rules
                        from order in rule.Orders
                        from expected in rule.States
                        let result = grader.CalculateDetail(order, rule.Grade, 100, expected.Percent)
                        where (result.GradePercentage, result.GradeState) != (expected.Percent, expected.State)
                        select $"grade {rule.Grade}, order {order}, {expected.Percent}%: {result.GradeState} ({result.GradePercentage}%)";
            Assert.Empty(wrong);
            // The percentage of the sample is truncated: 7 of 30 birds are 23%, and 53 of 100 are 53%.
            Assert.Equal(23, grader.CalculateDetail(0, 1, 30, 7).GradePercentage);
            Assert.Equal(53, grader.CalculateDetail(0, 1, 100, 53).GradePercentage);
        }
    }
}
