/*
 * Holds named Transform slots on a model, as public serialized fields, that other code reads to
 * attach effects, UI and trails. For example, FightTankTrackTrail parents its trails to the two
 * dust points.
 */
using Config;
using UnityEngine;

namespace Logic
{
    //模型挂点
    public class ModelBindPoints : MonoBehaviour
    {
        public Transform BindPointMuzzle = null;        //子弹发射点
        public Transform BindPointShockWave = null;     //冲击波挂点（坦克攻击特效挂载在目标坦克身上）
        public Transform BindPointHurt = null;          //受击挂点（坦克受击特效挂载在受击坦克身上）
        public Transform BindPointRestraint = null;     //约束挂点（点击坦克、名字界面）
        public Transform BindPointHurtText = null;      //受击HUD
        public Transform BindPointCount = null;         //数量挂点
        public Transform BindPointLeftDust = null;      //履带尘土挂点
        public Transform BindPointRightDust = null;     //履带尘土挂点

        public Transform BindPointLauncherBack = null;  //火箭炮挂点

        void Start()
        {

        }
    }
}
