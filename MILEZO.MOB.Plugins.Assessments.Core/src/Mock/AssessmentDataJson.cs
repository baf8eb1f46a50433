/*
 * Holds the demo assessment folder constants and the shape that settings.json deserializes into,
 * whose ProductionType, Version and Language decide whether stored question groups are kept or
 * rebuilt.
 */
using System.Collections.Generic;

namespace MILEZO.MOB.Plugins.Assessments.Core.Mock
{
    public class AssessmentDataJson
    {
        public static readonly string DATA_FOLDER = "Assessments/";
        public static readonly string DATA_FILE_LIST = "FileList.txt";
        public static readonly string JSON_FILE = "assessment_broiler_{0}.json";
    }

    public class MockAssessmentData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public int ProductionType { get; set; }
        public string Language { get; set; }
        public int Version { get; set; }
        public List<MockAssessmentCategory> Categories { get; set; }
    }
}
