/*
 * Displays one guild member as a row. FillData copies the member's name and level into labels and
 * runs the power value through Global.PowerToFormatString before showing it.
 */
using Data;

namespace UILogic
{
    public class UIDefenceMemberItem : UIItemBase
    {
        public UILabel mRoleNameLabel;
        public UILabel mRoleLvLabel;
        public UILabel mGuildPosLabel;
        public UILabel mPowerLabel;
        public UIToggle mSelectToggle;


        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
           
        }

        public override void Reset()
        {

        }

        public void FillData(GuildMemberData data)
        {
            mRoleNameLabel.text = data.Name;
            // Level is shown as its bare number, without any prefix.
            mRoleLvLabel.text = data.Lvl.ToString();
            mPowerLabel.text = Global.PowerToFormatString(data.Power);
        }

        public void SetToggleState()
        {

        }
        

    }
}
