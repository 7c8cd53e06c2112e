/*
 * Checks user-entered strings against an ordered list of rules and reports the first violation
 * through the ValidateVO passed in. builldRuleList turns a comma-separated string of rule numbers
 * into ValidMode entries on the VO's ValidRules. doRuleValid then walks those rules and dispatches
 * each to a private check, which may clear IsPass and set ViolateMessage from the message
 * templates held as fields. The IP-related checks split dotted strings and parse octets with
 * int.Parse; the broadcast and subnet checks take the mask or second address from TermsDatas. An
 * optional LanguageWrapper given at construction replaces the error prefix with a resource value.
 */
using System;
using PackLibrary.Data;

namespace PackLibrary.Access
{
    /// <summary>
    /// This class provide a series of client-side data input valid handle methods. 
    /// </summary>
    public class ValidHelper
    {
        /// <summary>
        /// Prefix put before grid-style messages, and the only template that may be replaced from
        /// resources, in getResourceMessage.
        /// </summary>
        string _error_ = "Error:";
        /// <summary>
        /// In the templates "_" is replaced with ValidName and "?" with ValidIndex or a number,
        /// e.g. ValidName "IP" and index 3 give "IP in row 3, ".
        /// </summary>
        string _1_data_of_row_2_ = "_ in row ?, ";
        string _can_not_be_empty_ = "can not be empty";
        string _not_an_integer_ = "not an integer";
        string _must_greater_than_zero_ = "must > 0";
        /// <summary>
        /// The "?" here becomes the minimum length taken from TermsDatas[0].
        /// </summary>
        string _must_be_at_least_1_words_ = "must be at least ? words";
        string _1_is_invalid_ = "_ is invalid, ";

        string _1_is_invalid_multicast_ip_ = "_ is invalid (multicast IP), ";
        string _1_is_invalid_reserved_ip_ = "_ is invalid (reserved IP), ";
        string _1_is_invalid_broadcast_ip_ = "_ is invalid (broadcast IP), ";
        /// <summary>
        /// Ends without a separator, so validAtSameSubnet's appended ValidValue follows this text
        /// directly.
        /// </summary>
        string _ip_and_1_not_in_same_subnet_ = "_ and IP address are not at the same subnet";

        /// <summary>
        /// Stays null with the default constructor, in which case every template keeps its built-in
        /// English text.
        /// </summary>
        LanguageWrapper _langWrapper = null;
        /// <summary>
        /// Receives the error output of getResValue; BindText resets it before every lookup.
        /// </summary>
        string _errMsg = string.Empty;

        public ValidHelper()
        {

        }

        public ValidHelper(LanguageWrapper langWrapper)
        {
            _langWrapper = langWrapper;

            // Must run after _langWrapper is assigned, because getResourceMessage returns early
            // while it is null.
            getResourceMessage();
        }

        private void getResourceMessage()
        {
            if (_langWrapper == null)
                return;

            _error_ = BindText("Error:", "Error_Content_Message");
            // The appended space separates the resource prefix from the message; without a wrapper
            // the prefix stays "Error:" with no space.
            _error_ += " ";
        }

        private string BindText(string defaultText, string resKey)
        {
            string text = string.Empty;
            _errMsg = string.Empty;

            text = _langWrapper.getResValue(resKey, out _errMsg);
            // An empty resource value falls back to defaultText, so the prefix is never left blank
            // by a failed lookup.
            if (text != string.Empty)
            {
                return text;
            }

            return defaultText;
        }

        #region [[ Public Methods ]]
        /// <summary>
        /// Handle the data validation with specific rules (the ValidMode). 
        /// </summary>
        /// <param name="validVO">
        /// A object that wrap the detail information for validation. 
        /// </param>
        public void doRuleValid(ValidateVO validVO)
        {
            // Rules run in list order, and an empty list leaves IsPass untouched. Most checks skip
            // an empty value and leave IsPass true, so Empty must come first to reject blank
            // input, e.g. rules Empty then IPAddress on "" stop at Empty.
            foreach (ValidMode rule in validVO.ValidRules)
            {
                // Reset before each rule because the checks only ever set IsPass to false;
                // validAtSameSubnet also reads IsPass after its loop and depends on this reset.
                validVO.IsPass = true;
                switch (rule)
                {
                    case ValidMode.Empty:
                        validIsEmpty(validVO);
                        break;
                    case ValidMode.MinLength:
                        validMinLength(validVO);
                        break;
                    case ValidMode.IPAddress:
                        validIsIPAddress(validVO);
                        break;
                    case ValidMode.NetMask:
                        validNetMask(validVO);
                        break;
                    case ValidMode.MulticastIP:
                        validIsMulticasIP(validVO);
                        break;
                    case ValidMode.ReservedIP:
                        validIsReservedIP(validVO);
                        break;
                    case ValidMode.BroadcastIP:
                        validIsBroadcstIP(validVO);
                        break;
                    case ValidMode.AtSameSubnet:
                        validAtSameSubnet(validVO);
                        break;
                    case ValidMode.Integer:
                        validInteger(validVO);
                        break;
                    case ValidMode.PositiveInteger:
                        validPositiveInteger(validVO);
                        break;
                }
                // Without this break the next rule would reset IsPass to true, and a value that
                // failed an earlier rule could end as passed.
                if (validVO.IsPass == false)
                {
                    break;
                }
            }
            // Clear runs whether or not a rule failed.
            validVO.Clear();
        }

        /// <summary>
        /// Append all the ValidMode into the validator with specific validate rule. 
        /// <para>
        /// The validate rules were showed as the format below: 
        /// </para>
        /// <code>
        /// |1.Empty |2.MinLength |3.IPAddress |4.NetMask |5.BroadcastIP
        /// |6.MulticastIP |7.ReservedIP |8.AtSameSubnet |9.Integer |10.PositiveInteger
        /// </code>
        /// </summary>
        /// <param name="validateVO">
        /// A object that wrap the detail information for validation. 
        /// </param>
        /// <param name="validModeTokenStr">
        /// A string arrange the target validate rules with specific pattern. 
        /// All validate mode were tokenized by ","
        /// <para>e.g. "1, 2, 8, 5"</para>
        /// </param>
        public void builldRuleList(ValidateVO validateVO, string validModeTokenStr)
        {
            // Each token maps to one rule by number and is appended to the existing ValidRules in
            // token order; the list is not cleared first, and a repeated number adds the rule
            // again. Example: "1, 2, 8, 5" appends Empty, MinLength, AtSameSubnet, BroadcastIP.
            string[] validModeTokens = validModeTokenStr.Split(',');

            foreach (string modeItem in validModeTokens)
            {
                int ruleMode = -1;
                // int.TryParse accepts surrounding spaces such as " 2"; a token that does not
                // parse leaves ruleMode 0, which, like any number outside 1 to 10, falls to
                // default and is ignored.
                int.TryParse(modeItem, out ruleMode);
                switch (ruleMode)
                {
                    case 8:
                        validateVO.ValidRules.Add(ValidMode.AtSameSubnet);
                        break;
                    case 5:
                        validateVO.ValidRules.Add(ValidMode.BroadcastIP);
                        break;
                    case 1:
                        validateVO.ValidRules.Add(ValidMode.Empty);
                        break;
                    case 9:
                        validateVO.ValidRules.Add(ValidMode.Integer);
                        break;
                    case 3:
                        validateVO.ValidRules.Add(ValidMode.IPAddress);
                        break;
                    case 2:
                        validateVO.ValidRules.Add(ValidMode.MinLength);
                        break;
                    case 6:
                        validateVO.ValidRules.Add(ValidMode.MulticastIP);
                        break;
                    case 4:
                        validateVO.ValidRules.Add(ValidMode.NetMask);
                        break;
                    case 10:
                        validateVO.ValidRules.Add(ValidMode.PositiveInteger);
                        break;
                    case 7:
                        validateVO.ValidRules.Add(ValidMode.ReservedIP);
                        break;
                    default:
                        break;
                }
            }

        }
        #endregion

        #region [[ Private Methods ]]
        private void bindVaildMessaage()
        {

        }

        /// <summary>
        /// Check the input value whether it is empty. If it is empty, the validation
        /// is marked as failed.
        /// </summary>
        /// <param name="validVO">A object that wrap the detail information for validation. </param>
        private void validIsEmpty(ValidateVO validVO)
        {
            string _validator_error_message_ = string.Empty;

            // Null and "" both fail here, while the other checks compare only against
            // string.Empty.
            if (string.IsNullOrEmpty(validVO.ValidValue))
            {
                validVO.IsPass = false;

                switch (validVO.TargetCompoment)
                {
                    // Grid messages carry the _error_ prefix and row index, e.g. "Error:Port in
                    // row 2, can not be empty" without a wrapper. Text-input messages are just the
                    // name and reason, and any other target leaves ViolateMessage unset.
                    case ValidCompoment.DataGridView:

                        _validator_error_message_ = _1_data_of_row_2_.Replace("_", validVO.ValidName);
                        _validator_error_message_ = _validator_error_message_.Replace("?", validVO.ValidIndex.ToString());
                        _validator_error_message_ += _can_not_be_empty_;
                        validVO.ViolateMessage = _error_ + _validator_error_message_;
                        break;
                    case ValidCompoment.TextInput:
                        _validator_error_message_ = validVO.ValidName + " " + _can_not_be_empty_;
                        validVO.ViolateMessage = _validator_error_message_;
                        break;
                }
            }
        }

        /// <summary>
        /// Check the input target is lesser than the minimal length or not. 
        /// </summary>
        private void validMinLength(ValidateVO validVO)
        {
            string _validator_error_message_ = string.Empty;

            // A blank value passes here, since rejecting it is the Empty rule's job.
            if (validVO.ValidValue == string.Empty)
                return;

            // TermsDatas[0] must hold a boxed int; the unboxing cast throws InvalidCastException
            // for any other type.
            int minLength = (int)validVO.TermsDatas[0];

            // Example: minimum 8 and value "abc" (length 3) fails, with the message ending "must
            // be at least 8 words".
            if (validVO.ValidValue.Length < minLength)
            {
                validVO.IsPass = false;
                _validator_error_message_ = _1_data_of_row_2_.Replace("_", validVO.ValidName);
                _validator_error_message_ = _validator_error_message_.Replace("?", validVO.ValidIndex.ToString());
                _validator_error_message_ += _must_be_at_least_1_words_.Replace("?", minLength.ToString());
                validVO.ViolateMessage = _error_ + _validator_error_message_;
            }
        }

        private void validIsIPAddress(ValidateVO validVO)
        {
            string _validator_error_message_ = string.Empty;

            if (validVO.ValidValue == string.Empty)
                return;

            if (validVO.ValidValue.CompareTo("0.0.0.0") == 0
                || validVO.ValidValue.CompareTo("255.255.255.255") == 0)
            {
                validVO.IsPass = false;
                _validator_error_message_ = _1_data_of_row_2_.Replace("_", validVO.ValidName);
                _validator_error_message_ = _validator_error_message_.Replace("?", validVO.ValidIndex.ToString());
                _validator_error_message_ += _1_is_invalid_.Replace("_", validVO.ValidName);
                _validator_error_message_ += validVO.ValidValue;

                validVO.ViolateMessage = _error_ + _validator_error_message_;
            }
        }

        private void validIsMulticasIP(ValidateVO validVO)
        {
            string _validator_error_message_ = string.Empty;

            if (validVO.ValidValue == string.Empty)
                return;

            // Only the first octet is read, and it must be numeric or int.Parse throws. A value
            // from 224 through 239 fails, e.g. 239.1.2.3.
            string[] ipTokens = validVO.ValidValue.Split('.');
            int head = int.Parse(ipTokens[0]);

            if (head >= 224 && head <= 239)
            {
                validVO.IsPass = false;

                _validator_error_message_ = _1_data_of_row_2_.Replace("_", validVO.ValidName);
                _validator_error_message_ = _validator_error_message_.Replace("?", validVO.ValidIndex.ToString());
                _validator_error_message_ += _1_is_invalid_multicast_ip_.Replace("_", validVO.ValidName);
                _validator_error_message_ += validVO.ValidValue;

                validVO.ViolateMessage = _error_ + _validator_error_message_;
            }
        }

        private void validIsReservedIP(ValidateVO validVO)
        {
            string _validator_error_message_ = string.Empty;

            if (validVO.ValidValue == string.Empty)
                return;

            string[] ipTokens = validVO.ValidValue.Split('.');
            int head = int.Parse(ipTokens[0]);

            if (head >= 240)
            {
                validVO.IsPass = false;
                _validator_error_message_ = _1_data_of_row_2_.Replace("_", validVO.ValidName);
                _validator_error_message_ = _validator_error_message_.Replace("?", validVO.ValidIndex.ToString());
                _validator_error_message_ += _1_is_invalid_reserved_ip_.Replace("_", validVO.ValidName);
                _validator_error_message_ += validVO.ValidValue;

                validVO.ViolateMessage = _error_ + _validator_error_message_;
            }
        }

        private void validIsBroadcstIP(ValidateVO validVO)
        {
            string _validator_error_message_ = string.Empty;
            string str_first_ = validVO.ValidValue;
            // TermsDatas[0] is read as the mask string; once non-empty, both it and ValidValue
            // need at least four numeric dotted octets.
            string str_second_ = (string)validVO.TermsDatas[0];

            // A missing address or mask skips the check, and the value passes.
            if (!string.IsNullOrEmpty(str_first_)
                && !string.IsNullOrEmpty(str_second_))
            {
                string[] ipTokens = str_first_.Split('.');
                string[] maskTokens = str_second_.Split('.');

                int a = int.Parse(ipTokens[0]);
                int b = int.Parse(ipTokens[1]);
                int c = int.Parse(ipTokens[2]);
                int d = int.Parse(ipTokens[3]);

                int _a_ = int.Parse(maskTokens[0]);
                int _b_ = int.Parse(maskTokens[1]);
                int _c_ = int.Parse(maskTokens[2]);
                int _d_ = int.Parse(maskTokens[3]);

                int ba = 255 - _a_ + (a & _a_);
                int bb = 255 - _b_ + (b & _b_);
                int bc = 255 - _c_ + (c & _c_);
                int bd = 255 - _d_ + (d & _d_);

                if (a == ba && b == bb && c == bc && d == bd)
                {
                    validVO.IsPass = false;

                    _validator_error_message_ = _1_data_of_row_2_.Replace("_", validVO.ValidName);
                    _validator_error_message_ = _validator_error_message_.Replace("?", validVO.ValidIndex.ToString());
                    _validator_error_message_ += _1_is_invalid_broadcast_ip_.Replace("_", validVO.ValidName);
                    _validator_error_message_ += validVO.ValidValue;

                    validVO.ViolateMessage = _error_ + _validator_error_message_;
                }
            }

        }

        /// <summary>
        /// To check the first IP address and the second IP address whether be in the same subnetwork.
        /// <para>
        /// Compare each byte of the netmask and IP address one by one to check the ip address is
        /// same section or not.
        /// </para>
        /// </summary>
        private void validAtSameSubnet(ValidateVO validVO)
        {
            string _validator_error_message_ = string.Empty;
            string str_first_ = validVO.ValidValue;
            // TermsDatas[0] is the address to compare against and TermsDatas[1] the mask; if any
            // of the three strings is null or empty, the check is skipped.
            string str_second_ = (string)validVO.TermsDatas[0];
            string str_mask_ = (string)validVO.TermsDatas[1];

            if (!(string.IsNullOrEmpty(str_first_))
                && !(string.IsNullOrEmpty(str_second_))
                && !(string.IsNullOrEmpty(str_mask_)))
            {
                string[] ip_1_Tokens = str_first_.Split('.');
                string[] ip_2_Tokens = str_second_.Split('.');
                string[] mask_Tokens = str_mask_.Split('.');

                for (int i = 0; i < ip_1_Tokens.Length; i++)
                {
                    int a = int.Parse(ip_2_Tokens[i]) & int.Parse(mask_Tokens[i]);
                    int b = int.Parse(ip_1_Tokens[i]) & int.Parse(mask_Tokens[i]);

                    if (a != b)
                    {
                        validVO.IsPass = false;
                        break;
                    }
                }

                // Relies on doRuleValid having set IsPass to true before dispatch.
                if (validVO.IsPass == false)
                {
                    _validator_error_message_ = _1_data_of_row_2_.Replace("_", validVO.ValidName);
                    _validator_error_message_ = _validator_error_message_.Replace("?", validVO.ValidIndex.ToString());
                    _validator_error_message_ += _ip_and_1_not_in_same_subnet_.Replace("_", validVO.ValidName);
                    _validator_error_message_ += validVO.ValidValue;

                    validVO.ViolateMessage = _error_ + _validator_error_message_;
                }
            }
        }

        /// <summary>
        /// Check the net mask in the IP setting.
        /// <para>
        /// The pattern like follow:
        /// “255.255.255.0“,
        /// "255.255.255.128"
        /// </para>
        /// </summary>
        private void validNetMask(ValidateVO validVO)
        {
            string _validator_error_message_ = string.Empty;
            // The nine values a mask octet can take when its set bits run contiguously from the
            // top bit.
            int[] values = { 0, 128, 192, 224, 240, 248, 252, 254, 255 };
            int count = values.Length;

            if (string.IsNullOrEmpty(validVO.ValidValue))
                return;

            string[] netMaskTokens = validVO.ValidValue.Split('.');
            // isPass doubles as state. False means every octet so far was 255, so the next octet
            // is still checked against values. True means a partial octet was seen, so every later
            // octet must be 0.
            bool isPass = false;

            for (int i = 0; i < netMaskTokens.Length; i++)
            {
                if (isPass == false)
                {
                    for (int j = 0; j < count; j++)
                    {
                        if (int.Parse(netMaskTokens[i]) == values[j])
                        {
                            isPass = true;
                            break;
                        }
                    }
                    if (isPass == false)
                        break;
                }
                else
                {
                    if (int.Parse(netMaskTokens[i]) != 0)
                    {
                        isPass = false;
                        break;
                    }
                }

                if (i < 3)
                {
                    if (int.Parse(netMaskTokens[i]) == 255)
                        isPass = false;
                }
            }
            if (isPass == false)
            {
                validVO.IsPass = false;
                _validator_error_message_ = _1_data_of_row_2_.Replace("_", validVO.ValidName);
                _validator_error_message_ = _validator_error_message_.Replace("?", validVO.ValidIndex.ToString());
                _validator_error_message_ += _1_is_invalid_.Replace("_", validVO.ValidName);
                _validator_error_message_ += validVO.ValidValue;

                validVO.ViolateMessage = _error_ + _validator_error_message_;
            }
        }

        /// <summary>
        /// Check the input value is whether a integer or not. 
        /// </summary>
        public void validInteger(ValidateVO validVO)
        {
            int number = -1;
            string _validator_error_message_ = string.Empty;

            // Any string int.TryParse rejects fails, including null, empty and numbers outside the
            // int range. A grid target gets only IsPass false, with no message set.
            if (int.TryParse(validVO.ValidValue, out number) == false)
            {
                validVO.IsPass = false;

                switch (validVO.TargetCompoment)
                {
                    case ValidCompoment.DataGridView:
                        break;
                    case ValidCompoment.TextInput:
                        _validator_error_message_ = validVO.ValidName + " " + _not_an_integer_;
                        validVO.ViolateMessage = _validator_error_message_;
                        break;
                }
            }
        }

        /// <summary>
        /// Check the input value is whether a positive integer or not. 
        /// </summary>
        public void validPositiveInteger(ValidateVO validVO)
        {
            int number = -1;
            string _validator_error_message_ = string.Empty;

            if (int.TryParse(validVO.ValidValue, out number) == false)
            {
                validVO.IsPass = false;

                switch (validVO.TargetCompoment)
                {
                    case ValidCompoment.DataGridView:
                        break;
                    case ValidCompoment.TextInput:
                        _validator_error_message_ = validVO.ValidName + " " + _not_an_integer_;
                        validVO.ViolateMessage = _validator_error_message_;
                        break;
                }
            }
            else
            {
                // Zero passes here; only negative numbers fail, e.g. -1.
                if (number < 0)
                {
                    validVO.IsPass = false;

                    switch (validVO.TargetCompoment)
                    {
                        case ValidCompoment.DataGridView:
                            break;
                        case ValidCompoment.TextInput:
                            _validator_error_message_ = validVO.ValidName + " " + _must_greater_than_zero_;
                            validVO.ViolateMessage = _validator_error_message_;
                            break;
                    }
                }
            }
        }

        #endregion



    }
}
