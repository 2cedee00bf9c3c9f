/*
 * A List of LANNEVELMedicalQCMSGExp rows that adds no members of its own.
 */
using System.Collections.Generic;

namespace EMRS.DataModel
{
    public class LANNEVELMedicalQCMSGExpList : List<LANNEVELMedicalQCMSGExp>
    {
    }
}
