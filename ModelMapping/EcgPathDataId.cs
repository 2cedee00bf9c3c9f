/*
 * Key of an ECG path row: exam number, media and path, as non-virtual string properties.
 */
namespace ModelMapping
{
    /// <summary>
    /// key of ECG_PATH_DATA
    /// </summary>
    public class EcgPathDataId : CompositeKey
    {
        public string ExamNo { get; set; }

        public string Media { get; set; }

        public string Path { get; set; }
    }
}
