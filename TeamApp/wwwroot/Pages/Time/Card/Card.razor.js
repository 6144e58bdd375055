// The time card page's scrolling: the weekly agenda lists one card per day (id yyyyMMdd).
const agenda = () => document.querySelector(".weekly-agenda-container");

export function scrollCardToTopOfView(id) {
    const card = document.getElementById(id);
    const list = agenda();
    if (card && list)
        list.scrollTo({ top: card.offsetTop - list.offsetTop, behavior: "smooth" });
}

export function scrollCardIntoView(id) {
    document.getElementById(id)?.scrollIntoView({ behavior: "smooth", block: "nearest" });
}

export function scrollToTop() {
    agenda()?.scrollTo({ top: 0 });
}

export function scrollToBottom() {
    const list = agenda();
    list?.scrollTo({ top: list.scrollHeight });
}

// Waits (up to five seconds) for the card to be loaded, then scrolls it to the top.
export async function scrollCardToTopOfViewAsync(id) {
    for (let tries = 0; tries < 50 && !document.getElementById(id); tries++)
        await new Promise(resolve => setTimeout(resolve, 100));
    scrollCardToTopOfView(id);
}
