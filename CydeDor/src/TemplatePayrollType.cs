/*
 * Pairs a payroll type's key with its name, held as public fields.
 */
namespace CydeDor
{
    public struct TemplatePayrollType
    {
        public int PayrollTypeSys;
        public string PayrollType;
    }

}
