/*
 * Contract for tying controls to a data item's property, data, preset or formatted string. Each
 * Bind variant returns an EventHandler, and the existing bonds come back as a CollectionBase.
 */
using System;
using System.Collections;

namespace Analog.Data
{
    public interface IUIBindable
    {
        CollectionBase GetBonds();

        void SuspendBind(bool sourceUpdate, bool ctrlUpdate, params object[] ctrls);

        void Unbind(params object[] ctrls);

        EventHandler Bind(object ctrl, string property);

        /// <summary>
        /// Takes a data-source property and an invert flag, plus any number of alarm values.
        /// </summary>
        EventHandler Bind(object ctrl, string property, string dataSourceProperty, bool invertLogic, params object[] alarmValues);

        EventHandler BindData(object ctrl, string property, bool invertLogic, params object[] alarmValues);

        EventHandler BindPreset(object ctrl, string property);

        EventHandler BindDataString(object ctrl, string format);
    }
}
