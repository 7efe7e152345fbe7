/*
 * Links TabButtons to content forms hosted in a container panel: clicking a button marks it
 * selected, clears the others and shows its form. InitTab creates each form from a type,
 * InitTabByInstanct takes ready instances, and both store them in a cache keyed by button that
 * GetControl and GetSelectedButton search later. InitTabOnlyButton handles selection only and adds
 * nothing to the cache. After a button's click handler is attached, the button at the 1-based
 * defaultIndex gets PerformClick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalriLix.BaseControl
{
    public class TabButtonManager
    {
        private readonly Dictionary<TabButton, Control> _instanceCache;

        /// <summary>
        /// Each read returns a new manager with its own empty cache, so keep the instance for later
        /// GetControl and GetSelectedButton calls.
        /// </summary>
        public static TabButtonManager CreateInstance
        {
            get { return new TabButtonManager(); }
        }

        private TabButtonManager()
        {
            _instanceCache = new Dictionary<TabButton, Control>();
        }

        public void InitTab(Panel container, Dictionary<TabButton, Type> buttonControls, int defaultIndex = 1)
        {
            if (container == null || buttonControls.Count == 0)
            {
                return;
            }

            // defaultIndex is clamped into 1..Count; e.g. 5 with three buttons becomes 3, and 0
            // becomes 1.
            if (defaultIndex > buttonControls.Count)
            {
                defaultIndex = buttonControls.Count;
            }
            if (defaultIndex < 1)
            {
                defaultIndex = 1;
            }
            int index = 1;
            foreach (var buttonControl in buttonControls)
            {
                //获得button对应的Control
                Control ctl;
                // A button already in the cache keeps its earlier control, and the type passed now
                // is not instantiated.
                if (!_instanceCache.TryGetValue(buttonControl.Key, out ctl))
                {
                    // Activator.CreateInstance needs a public parameterless constructor, and the
                    // type must be a Form because the click handler casts it.
                    ctl = (Control)Activator.CreateInstance(buttonControl.Value);
                    ctl.Dock = DockStyle.Fill;
                    _instanceCache.Add(buttonControl.Key, ctl);
                }
                //添加button的click事件
                buttonControl.Key.Click += (sender, args) =>
                {

                    //将所有button都设置为非选中状态，并将当前button设置为被选中状态
                    buttonControl.Key.IsSelected = true;
                    foreach (var button in buttonControls)
                    {
                        if (button.Key != buttonControl.Key)
                        {
                            button.Key.IsSelected = false;
                        }
                    }

                    //将card插入到container面板中
                    var form = (Form)ctl;
                    // A Form must have TopLevel false before it can be added as a child control;
                    // Clear removes the previous form without disposing it, so a cached form keeps
                    // its state when shown again.
                    form.TopLevel = false;
                    container.Controls.Clear();
                    container.Controls.Add(form);
                    ctl.Show();
                };

                //设置默认按钮
                if (index++ == defaultIndex)
                {
                    buttonControl.Key.PerformClick();
                }
            }
        }

        //通过实例化的窗体
        public void InitTabByInstanct(Panel container, Dictionary<TabButton, Control> buttonControls, int defaultIndex = 1)
        {
            if (container == null || buttonControls.Count == 0)
            {
                return;
            }

            if (defaultIndex > buttonControls.Count)
            {
                defaultIndex = buttonControls.Count;
            }
            if (defaultIndex < 1)
            {
                defaultIndex = 1;
            }
            int index = 1;
            foreach (var buttonControl in buttonControls)
            {
                //获得button对应的Control
                Control ctl;
                if (!_instanceCache.TryGetValue(buttonControl.Key, out ctl))
                {
                    // The caller's instance is cached and docked to fill; it must be a Form for
                    // the click handler's cast.
                    ctl = buttonControl.Value;
                    ctl.Dock = DockStyle.Fill;
                    _instanceCache.Add(buttonControl.Key, ctl);
                }
                //添加button的click事件
                buttonControl.Key.Click += (sender, args) =>
                {

                    //将所有button都设置为非选中状态，并将当前button设置为被选中状态
                    buttonControl.Key.IsSelected = true;
                    foreach (var button in buttonControls)
                    {
                        if (button.Key != buttonControl.Key)
                        {
                            button.Key.IsSelected = false;
                        }
                    }

                    //将card插入到container面板中
                    var form = (Form)ctl;
                    form.TopLevel = false;
                    container.Controls.Clear();
                    container.Controls.Add(form);
                    ctl.Show();
                };

                //设置默认按钮
                if (index++ == defaultIndex)
                {
                    buttonControl.Key.PerformClick();
                }
            }
        }
        public void InitTabOnlyButton(List<TabButton> buttonControls, int defaultIndex = 1)
        {
            
            if (buttonControls.Count == 0)
            {
                return;
            }

            if (defaultIndex > buttonControls.Count)
            {
                defaultIndex = buttonControls.Count;
            }
            if (defaultIndex < 1)
            {
                defaultIndex = 1;
            }
            int index = 1;
            foreach (var buttonControl in buttonControls)
            {
               
                //添加button的click事件
                buttonControl.Click += (sender, args) =>
                {

                    //将所有button都设置为非选中状态，并将当前button设置为被选中状态
                    buttonControl.IsSelected = true;
                    foreach (var button in buttonControls)
                    {
                        // Compared by reference, so every other button in the list is deselected.
                        if (button != buttonControl)
                        {
                            button.IsSelected = false;
                        }
                    }

                };

                //设置默认按钮
                if (index++ == defaultIndex)
                {
                    buttonControl.PerformClick();
                }
            }
        }

        public T GetControl<T>() where T : Control
        {
            foreach (var ctl in _instanceCache)
            {
                // Matches the exact runtime type, so a subclass of T is not found; the first match
                // is returned, or null when none exists.
                if (ctl.Value.GetType() == typeof(T))
                {
                    return (T)ctl.Value;
                }
            }
            return null;
        }
        public TabButton GetSelectedButton()
        {
            foreach (var ctl in _instanceCache)
            {
                // Only cached buttons are searched, so buttons set up by InitTabOnlyButton are
                // never returned.
                if (ctl.Key.IsSelected)
                {
                    return ctl.Key;
                }
            }
            return null;
        }
    }
}
