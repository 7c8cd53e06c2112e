using System.Collections.Generic;
using PackLibrary.Data;

namespace PackLibrary.Access
{
    /// <summary>
    /// The value to validate, the rules to check it with, and the result.
    /// </summary>
    public class ValidateVO
    {
        private List<ValidMode> _validRules = new List<ValidMode>();
        private bool _isPass = true;
        private string _validValue = string.Empty;
        private string _validName = string.Empty;
        private int _validIndex = 0;
        private string _violateMessage = string.Empty;
        private ValidCompoment _targetCompoment = ValidCompoment.DataGridView;
        private List<object> _termsDatas = new List<object>();

        public List<ValidMode> ValidRules
        {
            get { return _validRules; }
            set { _validRules = value; }
        }

        public bool IsPass
        {
            get { return _isPass; }
            set { _isPass = value; }
        }

        public string ValidValue
        {
            get { return _validValue; }
            set { _validValue = value; }
        }

        public string ValidName
        {
            get { return _validName; }
            set { _validName = value; }
        }

        public int ValidIndex
        {
            get { return _validIndex; }
            set { _validIndex = value; }
        }

        public string ViolateMessage
        {
            get { return _violateMessage; }
            set { _violateMessage = value; }
        }

        public ValidCompoment TargetCompoment
        {
            get { return _targetCompoment; }
            set { _targetCompoment = value; }
        }

        /// <summary>
        /// Extra data some rules need: the minimum length, the netmask, or the other IP and mask.
        /// </summary>
        public List<object> TermsDatas
        {
            get { return _termsDatas; }
            set { _termsDatas = value; }
        }

        /// <summary>
        /// Empties the rules and the terms; the value, the result and the message stay.
        /// </summary>
        public void Clear()
        {
            _validRules.Clear();
            _termsDatas.Clear();
        }
    }
}
