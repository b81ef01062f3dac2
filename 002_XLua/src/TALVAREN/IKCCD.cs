/*
 * IK processor whose solver is one IKSolverCCD created per component.
 */
using UnityEngine;

namespace TALVAREN
{
    public class IKCCD : IKProcessor
    {
        //求解器
        protected IKSolver mSolver = new IKSolverCCD();

        public override IKSolver GetIKSolver()
        {
            return mSolver;
        }
    }
}
