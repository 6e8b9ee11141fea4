// Stand-in for the Unity engine: axis-aligned box colliders, rigidbodies, the character controller and
// the queries that the scripts make, with a plain physics step.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 min => transform.position - size * 0.5f;
        internal Vector3 max => transform.position + size * 0.5f;

        // The fraction of direction, up to limit, at which the ray from start first meets the box; 0 from inside.
        internal float? Trafienie(Vector3 start, Vector3 direction, float limit)
        {
            N.Vector3 t1 = (N.Vector3)(min - start) / direction, t2 = (N.Vector3)(max - start) / direction;
            float blisko = 0, daleko = limit;
            for (int i = 0; i < 3; i++)
            {
                blisko = Math.Max(blisko, Math.Min(t1[i], t2[i]));
                daleko = Math.Min(daleko, Math.Max(t1[i], t2[i]));
            }
            return blisko <= daleko ? blisko : null;
        }
    }

    public static class Physics
    {
        internal static IEnumerable<BoxCollider> Zderzacze => Engine.scena.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BoxCollider>()).Where(z => z != null);

        public static bool CheckSphere(Vector3 position, float radius) =>
            Zderzacze.Any(z => Vector3.Distance(position, N.Vector3.Clamp(position, z.min, z.max)) <= radius);

        public static bool Raycast(Vector3 origin, Vector3 direction) => Zderzacze.Any(z => z.Trafienie(origin, direction, float.PositiveInfinity) != null);
    }

    public class Collision
    {
        public Transform transform;
    }

    public class Rigidbody : Component
    {
        Vector3 predkosc;
        BoxCollider dotykany;

        // Unity's default force mode: a mass of 1 pushed for one physics step of 0.02 s.
        public void AddForce(Vector3 force) => predkosc = predkosc + force * 0.02f;

        // Falls, moves by its velocity and stops at the first collider of an object without a rigidbody on its way.
        internal void Krok(float deltaTime)
        {
            predkosc.y -= 9.81f * deltaTime;
            Vector3 ruch = predkosc * deltaTime;
            BoxCollider zderzacz = null;
            float t = 1;
            foreach (BoxCollider z in Physics.Zderzacze.Where(z => z.GetComponent<Rigidbody>() == null))
            {
                float? trafienie = z.Trafienie(transform.position, ruch, t);
                if (trafienie != null)
                {
                    zderzacz = z;
                    t = trafienie.Value;
                }
            }
            transform.position = transform.position + ruch * t;
            if (zderzacz != null)
            {
                predkosc = new Vector3(0, 0, 0);
                if (zderzacz != dotykany)
                {
                    foreach (MonoBehaviour skrypt in gameObject.komponenty.OfType<MonoBehaviour>().ToList())
                    {
                        Engine.Wywolaj(skrypt, "OnCollisionEnter", new Collision { transform = zderzacz.transform });
                    }
                }
            }
            dotykany = zderzacz;
        }
    }

    public class CharacterController : Component
    {
        // Moves by motion, then stands on the box below it: a height of 2 keeps the centre 1 above its top.
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            foreach (BoxCollider z in Physics.Zderzacze)
            {
                if (p.x >= z.min.x && p.x <= z.max.x && p.z >= z.min.z && p.z <= z.max.z && z.max.y < p.y && z.max.y > p.y - 1)
                {
                    p.y = z.max.y + 1;
                }
            }
            transform.position = p;
        }
    }
}
