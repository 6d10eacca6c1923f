// Stand-in for UniRx: only what the game's scripts call; the Rx work is handed to System.Reactive.
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UniRx
{
    public struct Unit
    {
        public static readonly Unit Default;
    }

    /// <summary>
    /// A subscriber gets the current value at once, then each set to a different value.
    /// </summary>
    public class ReactiveProperty<T> : IObservable<T>
    {
        private readonly BehaviorSubject<T> subject;

        public ReactiveProperty() : this(default) { }

        public ReactiveProperty(T initialValue)
        {
            subject = new BehaviorSubject<T>(initialValue);
        }

        public T Value
        {
            get => subject.Value;
            set
            {
                if (!EqualityComparer<T>.Default.Equals(subject.Value, value)) subject.OnNext(value);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer) => subject.Subscribe(observer);
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) => System.ObservableExtensions.Subscribe(source, onNext);

        public static IObservable<T> SkipLatestValueOnSubscribe<T>(this ReactiveProperty<T> source) => source.Skip(1);

        /// <summary>
        /// Disposes the subscription when the component's GameObject is destroyed.
        /// </summary>
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            component.gameObject.AddDisposable(disposable);
            return disposable;
        }

        public static IObservable<Unit> OnClickAsObservable(this Button button) => Observable.Create<Unit>(observer =>
        {
            UnityAction call = () => observer.OnNext(Unit.Default);
            button.onClick.AddListener(call);
            return Disposable.Create(() => button.onClick.RemoveListener(call));
        });
    }
}
