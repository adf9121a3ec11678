using System;
using System.ComponentModel;

namespace UI
{
    /// <summary>
    /// 適用可能プロパティ。
    /// </summary>
    /// <typeparam name="T">プロパティの型。</typeparam>
    public class ApplicableProperty<T> : INotifyPropertyChanged where T : IComparable<T>
    {
        /// <summary>
        /// 初期値。
        /// </summary>
        private T _original;
        /// <summary>
        /// 設定値。
        /// </summary>
        private T _value;
        /// <summary>
        /// 変更フラグ。
        /// </summary>
        private bool _modified;

        /// <summary>
        /// プロパティ変更時に呼ばれる。
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 初期値を指定して初期化する。
        /// </summary>
        /// <param name="value">初期値。</param>
        /// <param name="modified">変更フラグ。</param>
        public ApplicableProperty(T value, bool modified = false)
        {
            // Original and current value start equal. Passing modified as true marks a fresh value
            // as pending before any edit.
            _original = value;
            _value = value;
            _modified = modified;
        }

        /// <summary>
        /// プロパティ変更イベントを発行する。
        /// </summary>
        /// <param name="name">プロパティ名。</param>
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// 値。
        /// </summary>
        public virtual T Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Assigning an equal value raises no event and leaves Modified as it was. The
                // static Equals is used so that a null current value is compared safely.
                if (object.Equals(_value, value))
                {
                    return;
                }
                _value = value;
                OnPropertyChanged("Value");
                // The flag is set after the Value notification. It stays true even if the value is
                // set back to the original, and only ChangeModified clears it.
                this.Modified = true;
            }
        }

        /// <summary>
        /// 変更フラグ。
        /// </summary>
        public bool Modified
        {
            get
            {
                return _modified;
            }
            private set
            {
                _modified = value;
                OnPropertyChanged("Modified");
            }
        }

        /// <summary>
        /// 変更フラグを変更する。
        /// </summary>
        /// <param name="value">変更フラグ。</param>
        public void ChangeModified(bool value)
        {
            this.Modified = value;
        }
    }
}
