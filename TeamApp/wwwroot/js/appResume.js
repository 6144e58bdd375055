// Tells the app (AppResume's OnResume) when its tab shows again, as the phone app was told on resume.
window.appResume = {
    init: function (dotNetRef) {
        document.addEventListener('visibilitychange', () => {
            if (document.visibilityState === 'visible')
                dotNetRef.invokeMethodAsync('OnResume');
        });
    }
};
