-- Stand-in for SQL Server: sample rows for trying the program (loaded by stubs/start-db.sh after db/*.sql).
-- Logins are PostgreSQL roles (members of sic_usuarios); each has a row in usuario. Append your sample rows below.
do $$ begin
  if not exists (select 1 from pg_roles where rolname = 'admin') then
    create role admin login password 'admin123' in role sic_usuarios;
  else
    alter role admin login password 'admin123';
  end if;
end $$;
grant sic_usuarios to admin;

insert into usuario (nombre_usuario, nombre_completo, email, telefono, cargo, vigente)
values ('admin', 'Administrador SIC', 'admin@sic.local', '+56 2 2345 6789', 'Jefe de Compras', true);

insert into parametros (id, email_jefe_compras) values (1, 'jefe.compras@sic.local');

-- ==== Sample purchasing data (db/ tables): companies, suppliers, products, orders, stock ====
insert into region values (13, 'Metropolitana de Santiago'), (8, 'Biobío');
insert into comuna values (13101, 'Santiago', 13), (13120, 'Ñuñoa', 13), (13123, 'Providencia', 13), (8101, 'Concepción', 8);

insert into unidad_medida values ('KG', 'Kilogramo'), ('GR', 'Gramo'), ('LT', 'Litro'), ('CC', 'Centímetro cúbico'), ('UNIDAD', 'Unidad');
insert into conversion values ('GR', 'KG', '/', 1000), ('CC', 'LT', '/', 1000);

insert into empresa (cod_empresa, nombre_fantasia, razon_social, rut, dv, giro, facturadora_electronica) values
 (1, 'Alimentos del Sur', 'Alimentos del Sur SpA', 76111222, '8', 'Servicios de alimentación', true),
 (2, 'Casinos Andinos', 'Casinos Andinos Ltda.', 76333444, '9', 'Casinos y comedores', false);
-- a small PNG logo for the first company (the second has none)
update empresa set logo = decode('89504e470d0a1a0a0000000d49484452000000600000003008020000006174e898000000704944415478daedd8a11500200840412731bbff148ce3069a6c6857ef3f22e9128f3274ac2000040810204080be038adad2e991cfedfb800001020408102040ab572176fb8000010204081020400e4540800001020408907f90431110204080000102f4279000010204081020408f3701c705903be59990200000000049454e44ae426082', 'hex') where cod_empresa = 1;
insert into direccion (cod_direccion, cod_empresa, direccion, cod_comuna, ciudad, telefono1, contacto, email, casa_matriz, gsc) values
 (1, 1, 'Av. Matta 1234', 13101, 'Santiago', '+56 2 2555 1234', 'Ana Rojas', 'compras@alimentosdelsur.cl', true, false),
 (2, 1, 'Los Carrera 550', 8101, 'Concepción', '+56 41 222 3344', 'Pedro Soto', 'conce@alimentosdelsur.cl', false, true),
 (3, 2, 'Av. Grecia 2001', 13120, 'Santiago', '+56 2 2777 8899', 'Marta Díaz', 'compras@casinosandinos.cl', true, false);

insert into proveedor (cod_proveedor, razon_social, nombre_fantasia, rut, dv, direccion, comuna, ciudad, contacto, email, telefono1) values
 (1, 'Distribuidora Central S.A.', 'Distribuidora Central', 96555666, '4', 'Av. Vicuña Mackenna 3000', 'San Joaquín', 'Santiago', 'Luis Pérez', 'ventas@dcentral.cl', '+56 2 2444 1000'),
 (2, 'Comercial Los Andes Ltda.', 'Comercial Los Andes', 77888999, '4', 'Panamericana Norte 8500', 'Quilicura', 'Santiago', 'Carla Muñoz', 'pedidos@losandes.cl', '+56 2 2333 2000'),
 (3, 'Aceites del Valle SpA', 'Aceites del Valle', 78123456, '7', 'Camino a Melipilla 12000', 'Padre Hurtado', 'Santiago', 'Jorge Vera', 'contacto@aceitesvalle.cl', '+56 2 2811 3000');
insert into direccion_alternativa (cod_direccion, cod_proveedor, direccion, comuna, ciudad, telefono1, contacto) values
 (1, 2, 'Bodega Sur: Av. Colón 1500', 'Talcahuano', 'Talcahuano', '+56 41 255 6677', 'Rodrigo Salas');

-- a supplier that is not registered: only known from its invoices and as an electronic taxpayer
insert into factura (cod_factura, rut_proveedor, dv_proveedor, razon_social_proveedor, fecha_recepcion) values
 (1, 76999888, '8', 'Verduras Frescas Limitada', now() - interval '40 days');
insert into datoscomunes.contribuyente_electronico values
 (76999888, '8', 'Verduras Frescas Limitada', 'dte@verdurasfrescas.cl'),
 (96555666, '4', 'Distribuidora Central S.A.', 'dte@dcentral.cl'),
 (77888999, '4', 'Comercial Los Andes Ltda.', 'facturas@losandes.cl');

insert into material (cod_material, nombre, clasificacion, alimento, impuesto) values
 (1, 'ARROZ', 'ABARROTES', true, 0), (2, 'ACEITE', 'ABARROTES', true, 0), (3, 'AZUCAR', 'ABARROTES', true, 0),
 (4, 'LECHE', 'LACTEOS', true, 0), (5, 'HARINA', 'ABARROTES', true, 0), (6, 'BEBIDA', 'BEBESTIBLES', true, 18),
 (7, 'DETERGENTE', 'ASEO', false, 0), (8, 'CAZUELA DE VACUNO', 'ELABORADOS', true, 0);
insert into derivado (cod_derivado, cod_material, nombre, clasificacion) values
 (1, 1, 'GRADO 1', 'ABARROTES'), (2, 2, 'MARAVILLA', 'ABARROTES'), (3, 4, 'ENTERA', 'LACTEOS'), (4, 6, 'COLA', 'BEBESTIBLES');
insert into producto (cod_producto, cod_material, cod_derivado, producto, descripcion, tamano, unidad_medida, tipo_producto, impuesto, alimenticio) values
 (1, 1, 1, 'ARROZ GRADO 1 1 KG', 'Arroz grano largo', 1, 'KG', 'ABARROTES', 0, true),
 (2, 1, 1, 'ARROZ GRADO 1 5 KG', 'Arroz grano largo', 5, 'KG', 'ABARROTES', 0, true),
 (3, 2, 2, 'ACEITE MARAVILLA 1 LT', null, 1, 'LT', 'ABARROTES', 0, true),
 (4, 2, 2, 'ACEITE MARAVILLA 5000 CC', 'Bidón', 5000, 'CC', 'ABARROTES', 0, true),
 (5, 3, null, 'AZUCAR 1 KG', null, 1, 'KG', 'ABARROTES', 0, true),
 (6, 4, 3, 'LECHE ENTERA 1 LT', 'Larga vida', 1, 'LT', 'LACTEOS', 0, true),
 (7, 5, null, 'HARINA 25 KG', 'Sin polvos de hornear', 25, 'KG', 'ABARROTES', 0, true),
 (8, 6, 4, 'BEBIDA COLA 1500 CC', null, 1500, 'CC', 'BEBESTIBLES', 18, true),
 (9, 7, null, 'DETERGENTE 800 GR', 'Polvo', 800, 'GR', 'ASEO', 0, false);
-- an elaborated (in-house, Cook-Chill) product, hidden by "ocultar elaborados"
insert into producto (cod_producto, cod_material, producto, tamano, unidad_medida, tipo_producto, cod_cookchill, alimenticio) values
 (10, 8, 'CAZUELA DE VACUNO 350 GR', 350, 'GR', 'ELABORADO', 'CCH-0101', true);
insert into ofrece (cod_proveedor, cod_producto, marca, precio, embalaje, unidades_embalaje) values
 (1, 1, 'TUCAPEL', 1200, 'CAJA', 10), (1, 2, 'TUCAPEL', 5600, 'NINGUNO', 1), (1, 3, 'BELMONT', 2500, 'CAJA', 12),
 (1, 5, 'IANSA', 1100, 'FARDO', 10), (2, 4, 'CHEF', 11000, 'NINGUNO', 1), (2, 6, 'COLUN', 900, 'CAJA', 12),
 (2, 7, 'SELECTA', 16500, 'GRANEL', 1), (3, 3, 'MIRAFLORES', 2300, 'CAJA', 12), (3, 4, 'MIRAFLORES', 10500, 'NINGUNO', 1);
-- products 8, 9 and 10 have no supplier

-- monthly purchase limits of the sample login
insert into autorizado values ('admin', 1, 5000000), ('admin', 2, 1000000), ('admin', 3, 50000);

-- order 1 approved (two lines), order 2 not approved
insert into orden_compra (cod_orden, cod_direccion, cod_proveedor, fecha_compra, fecha_pago, fecha_entrega, nombre_fecha_entrega,
  subtotal, impuesto, iva, total, observacion, observacion_interna, nombre_usuario) values
 (1, 1, 1, date_trunc('day', now()) - interval '2 days', date_trunc('day', now()) + interval '30 days', date_trunc('day', now()) + interval '3 days',
  'Fecha de Entrega', 27000, 0, 5130, 32130, 'Entregar en horario de 8:00 a 13:00', 'Compra mensual', 'admin'),
 (2, 1, 2, date_trunc('day', now()) - interval '1 day', date_trunc('day', now()) + interval '30 days', date_trunc('day', now()) + interval '5 days',
  'Fecha de Retiro', 10800, 0, 2052, 12852, null, null, 'admin');
insert into detalle_pedido (cod_orden, linea, cod_producto, marca, cantidad, precio_unitario, total_unitario, embalaje, unidades_embalaje, precio_granel, cantidad_granel) values
 (1, 1, 1, 'TUCAPEL', 10, 1200, 12000, 'CAJA', 10, 1200, 10),
 (1, 2, 3, 'BELMONT', 6, 2500, 15000, 'CAJA', 12, 2500, 6),
 (2, 1, 6, 'COLUN', 12, 900, 10800, 'CAJA', 12, 900, 12);
insert into aprobada (cod_orden, nombre_usuario, fecha_aprobacion, observacion) values (1, 'admin', now() - interval '2 days', 'Aprobada');

-- warehouses, all visible to admin
insert into bodega values (1, 1, 'Bodega Central', true), (2, 2, 'Bodega Concepción', true), (3, 3, 'Bodega Grecia', true);
insert into autorizado_bodega values (1, 'admin'), (2, 'admin'), (3, 'admin');

-- stock: previous month of Bodega Central, then this month's receipt of order 1 and an approved
-- issue, and this month recomputed by dbo.setinventario; one more issue is still a draft
insert into inventario (cod_bodega, cod_producto, mes, anio, cantidad, ingreso, egreso, precio_unitario, fecha)
select 1, x.p, extract(month from m)::smallint, extract(year from m)::smallint, x.c, x.i, x.e, x.pu, m + interval '27 days'
  from (values (1, 20, 10, 15, 1200), (3, 8, 12, 6, 2500), (5, 30, 0, 10, 1100), (6, 24, 12, 20, 900), (7, 2, 1, 1, 16500)) x(p, c, i, e, pu),
       (select date_trunc('month', now()) - interval '1 month' as m) t;
insert into entrega values (1, 1, 1, date_trunc('day', now()), false);
insert into detalle_entrega values (1, 1, 'TUCAPEL', 10), (1, 3, 'BELMONT', 6);
insert into despacho (cod_despacho, cod_bodega, fecha_egreso, cantidad_guias, observacion, nombre_usuario, motivo) values
 (1, 1, date_trunc('day', now()) + interval '9 hours', 1, 'Abastecimiento cocina', 'admin', 'Consumo interno'),
 (2, 1, date_trunc('day', now()) + interval '10 hours', 1, 'Borrador', 'admin', 'Consumo interno');
insert into detalle_despacho values (1, 1, 1, 'TUCAPEL', 4), (1, 2, 5, 'IANSA', 2), (2, 1, 3, 'BELMONT', 2);
insert into aprobado_despacho values (1, 'admin', now());
do $$ begin perform dbo.setinventario(bodega => 'Bodega Central'); end $$;

-- order 3: approved and then annulled (Imprimir Órdenes de Compra refuses it), one line
insert into orden_compra (cod_orden, cod_direccion, cod_proveedor, fecha_compra, fecha_pago, fecha_entrega, nombre_fecha_entrega,
  subtotal, impuesto, iva, total, observacion, anulada, nombre_usuario) values
 (3, 2, 3, date_trunc('day', now()) - interval '3 days', date_trunc('day', now()) + interval '30 days', date_trunc('day', now()) + interval '2 days',
  'Fecha de Entrega', 23000, 0, 4370, 27370, 'Anulada por cambio de proveedor', true, 'admin');
insert into detalle_pedido (cod_orden, linea, cod_producto, marca, cantidad, precio_unitario, total_unitario, embalaje, unidades_embalaje, precio_granel, cantidad_granel) values
 (3, 1, 3, 'MIRAFLORES', 10, 2300, 23000, 'CAJA', 12, 2300, 10);
insert into aprobada (cod_orden, nombre_usuario, fecha_aprobacion, observacion) values (3, 'admin', now() - interval '3 days', 'Aprobada');

-- ==== Nómina de pago (G_ExportaPago): una nómina con tres líneas para dos proveedores ====
insert into pago (cod_pago, fecha, observacion) values (1, now() - interval '2 days', 'Pago facturas quincena');
insert into detalle_pago values
 (1, 1, 1, 'Factura', 1520, 150000, '016', '12345678'),
 (1, 2, 1, 'Factura', 1534, 87500, '016', '12345678'),
 (1, 3, 2, 'Factura', 20981, 42300, '012', '00987654321');
-- ==== Bank data, shelves, clients, permissions, audit log, receipt 1 ====
update direccion set fax = '+56 2 2555 1235', horario = 'Lunes a viernes de 8:00 a 13:00' where cod_direccion = 1;
update proveedor set telefono2 = '+56 2 2444 1001', nombre_deposito = 'Distribuidora Central S.A.', rut_deposito = '96555666-4',
  cuenta_bancaria = '12-345-678', banco = 'Banco de Chile', email_facturacion = 'dte@dcentral.cl', dias_credito = 30 where cod_proveedor = 1;
update entrega set numero_guia = 5501, cod_proveedor = 1, rut_proveedor = 96555666, dv_proveedor = '4', nombre_usuario = 'admin',
  observacion = 'Recepción conforme' where cod_entrega = 1;
insert into aprobada_entrega values (1, 'admin', now());
insert into estante values (1, 1, 'Estante Facturas Matta', true), (2, 2, 'Estante Concepción', true);
insert into contenedor values (1, 1, 'Archivador Enero', 1, 2026, true), (2, 1, 'Archivador Febrero', 2, 2026, true), (3, 2, 'Caja Guías', 1, 2026, false);
insert into permiso values (1, 'Aprobar órdenes de compra'), (9, 'Ver los ingresos de todas las bodegas');
insert into permiso_usuario values ('admin', 1), ('admin', 9);
insert into cliente values (1, 61222333, '1', 'Hospital Regional de Concepción', 'Salud', true), (2, 70444555, '2', 'Colegio Andino', 'Educación', true);
insert into sucursal_cliente values (1, 1, 'Casino Central', 'San Martín 1436', 'Concepción', 'Concepción', '+56 41 272 2500', 'Sonia Paz', true),
 (2, 2, 'Comedor', 'Av. Grecia 3000', 'Ñuñoa', 'Santiago', '+56 2 2666 7000', 'Raúl Mena', true);
insert into registro (nombre_usuario, fecha_registro, seccion_afectada, accion_realizada, valor_original, valor_nuevo) values
 ('admin', now() - interval '3 days', 'Orden de Compra', 'Anula la orden de compra 3', 'Vigente', 'Anulada por cambio de proveedor'),
 ('admin', now() - interval '10 days', 'Proveedor', 'Modifica el email de Comercial Los Andes', 'ventas@losandes.cl', 'pedidos@losandes.cl');

-- ==== Electronic tax documents (loading a received envelope): certificates (stubs/certificados.sh, test
-- certificates, password sic1234) of the sample company, an electronic invoicer, and of the RUTs the program
-- signs with for envelopes addressed to another company (96549220-8) and for the download (76006216-2);
-- the billing e-mail of supplier Distribuidora Central ====
insert into certificado_empresa values ('76111222-8', decode('MIIGQQIBAzCCBgcGCSqGSIb3DQEHAaCCBfgEggX0MIIF8DCCAu8GCSqGSIb3DQEHBqCCAuAwggLcAgEAMIIC1QYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQYwDgQIbmCmyWb4qlkCAggAgIICqIYqbPYuX9Odl7GCswXoma/oaayb0aEyQ+qgNZ0qDHMY50rqwSVToNyHx61WWAXuwAh6FSOhN+/m8uWgYhV4O7bTQ51ZWY2X3en8GlDGgNhQLNW/LM2tZwSgoaQxNSck46rkZUXNlLR9uCOjFtjFQQfo26jhwkq+5OWXW73cEIUwkmJ6DqfQv1YqT70nqWsnvicDhF5UyuAzIvYh3/0FAkIRbqLaSSvtgQVIwpvtGmxdV7fTYo1BhOMm0umk3sR7qoDfOKzm6y1CKJIMxiFfNzYV6AWBoFqMFUB3GPJBzMOw0ybsNosfT35qQkQAl5YBJ28QCqdfYpLXsyQ81UuFm+1Z6Y2iWfmm3cUSHn6UNkFOqumBj7ghLf3l1U4dRHZuQY06Yxc/BPrBVdHoYvWvhBwW11EEPDET+ZlM2PADzOe7eZIyEnsIIy4A2fB9Yle9wW+0M9gvAH6wf07SHA8BB3txF48Z4ar8B+EEW2LgnQIGRtDnYJ4VhqhY5N2I8RChyoJ5y4SnoHM7rH1gLYOoniRLtIOOkD+RrNIdyZJLwivX2N6EwqaMokwULD4LFPID2EDfUs5tpuMcqJQXnVkVkII7lmAdeq9XURrja9UBcLVXYq3kHke3fJ2B/AJjDYXIlnqD/RZBK3OMKQneftoIKFtQ5C1k/WJEaZJZbnD6hoKCduwAraJeI5pLFWvpwIWXIoGrws8vgnQb3Vg8nBSY45QGTIRRZcDsRiTqe4Wc8KFBCRZR04fC0hRefuFbcWLxU7T06biUi1jh7uOYZDBF3i6VpvBGiLR+j9blIRAtLR8r8tvkm0PNkexEO5PQzKg0UxoeJSKqPRph5itmibX09QzOSJgXnaEkCpxDtupGs05dV+K5ZoPrxM/OE4oe5RgJzfTgae54Byi8MIIC+QYJKoZIhvcNAQcBoIIC6gSCAuYwggLiMIIC3gYLKoZIhvcNAQwKAQKgggKmMIICojAcBgoqhkiG9w0BDAEDMA4ECILALpeoeCnaAgIIAASCAoAqk9PJWdpiqDkiXCXxUS8JavYakWvuxru88CN1FyIdDCMzuw7qZzif9AEOhNZFLP2e4FQl5piQ/FJsWqQW4oCyc0G0qaryiJtpq20oZba2zMrsCAr4Rrg0EkRyjikZIqBi8d96DWddGm217PzdQbEHcKcy29GrNudt6SnNu6J1hwczwkNmN5sDnvU7iWe95e1jAWV/2LTnUmJ1zCUyK09zBZwk5LldDcCctYWS8GVZgX2n4nhy6hJOUuCsJaJbXOu7USBdno/y8XnAwAdpnGJDESuonhl01EOzMzACuN6fsHbj5FmKqdSPD066Ic4d++frbIeXq0PbDQgRlStT0hkk4DQgt/DL1Pi7pdFtjE2Bkqq0HgKRJEenYO3uT/gFKQlIaoIlVrCXtb+VFCqxPYgTFMawIU/xO+bnE2u0KOu/dCntW+ykdOuaLto9RwpemwSBU21kzzoR+clYCFwYMZ7FdCfcSVdRNe8ZVfQfTsaOoRschAo+ZyT/DF6gwbamg70PMx+ntcoaBfoV/moBxiv5DC/agMAlopmfHu8nhZmU/9XHJXNnRMa8k6uNEKRn4zyVAcHhP/sQp7JAhytV1Lv/mC0meoknXQWU/9EdlgqQHjYFFG/j6BNeEwBxTzX9YdKb7faCORbG7i6gZwU84Ww/96+dV8lGYVJ9Dni2HizevQWbT6J4X4pRRL4Aj9yI9rL2jRgcG9Ip+lIr0Pd1Y8sb3cmshJBkBnikgtvznGtwnSV6BTt0MYj+mXvYWUZdoIvmfp+hDVvfIgpUzGT8No9jwi0V5CyQtBQOVzRrYRKvYY5ETIT3+BIc2KRiriMTX5RN29YYbysUiS/Fho18CKeJMSUwIwYJKoZIhvcNAQkVMRYEFBZv6lO83Z5rm0OZ2tONdQYjk3sTMDEwITAJBgUrDgMCGgUABBSZxY4t3TvwrZ8oilFLhnwCJPcBOgQIxCy/C3dZhfwCAggA', 'base64'), '3JKUetCz8rbsxQxToZ+FGJW+ayarYYoBXdsAwPn2dpk=');
insert into certificado_empresa values ('96549220-8', decode('MIIGQQIBAzCCBgcGCSqGSIb3DQEHAaCCBfgEggX0MIIF8DCCAu8GCSqGSIb3DQEHBqCCAuAwggLcAgEAMIIC1QYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQYwDgQIjpbknvV5dccCAggAgIICqFvASFYLbRqhVSuEAhbVoVs2WYboMp+WCgN4IEkVij79Sx6WiXZoczUIPuUdKfy2n8nDVTXxcODcRpOHY+xcpVXFwxF2MjRiTWnjQrNbYhunORZr685Alz8GO4p4DIJj2nWD9qeF+e8SUOvd7gpnnrHg3B82cp3bDMljqIFCcdUyTbSoO9M9yE51B3QafBmSTvRWdmgPR1Tz3qyk2GGnodMwYnhzI6iOCtLI+u96PUF9YJBgl/B9OBbDscjFLimNkEhgVh4EOMzaEGdwDTpC0bbPmvzOAbm5eAUedtbfMHcuKpwW1rWB9vcGwMDWOyVkJoGJ4z12mtnzoVvJMd25LVQbwZaJFA/nTU/dsPwEcxk/esD6dmlF3aZJ8Ke5wsN1ncviunHXT1mFYPHLNo45P578a/W4l+wiD4jvI5Ujo2vbUgBHQ53SkYERnC3HI9vLTZqXim2FvDaeXv30yu7OAB6DGCpfswRd1u4wO1DniuFv+sZP1x9SlW1IRXKDnqAdxJtSpMKcb84+356EIe70QkWgxhj8t4Obl0yGYCHvp9vMasnQkJYuECALML+ORTTAOVAEdl1J6DAUHbLfFl2LYrnUtHn93erqT0JRmyesP6H/hXpe2zmQeCTUGTyGhmr1NtrcbygNmk07rG+WL/BDVx8PIaYn/cRHA8LplRy7Z6LyXwnTxUYm8mgJiBcNEGDjzPfxBjAUGXzVWW7EpJpIwWoKQrw0qbS3uIdkGv9OvqouIiDIrKOUJn9jqsvo2SbjEtIURR+khQkYZiGToTc9YVP5LPk/ftgVbjGybIeyP+6wmr/UGAPmSATJ1p2VrP7xNGYyML92NIA7kVuxhfGPII8TGyDAJwymsuJoDT10Bc1rGirOUEJujoik/i0xRJfxO32HqoMZCdXUMIIC+QYJKoZIhvcNAQcBoIIC6gSCAuYwggLiMIIC3gYLKoZIhvcNAQwKAQKgggKmMIICojAcBgoqhkiG9w0BDAEDMA4ECGtzQ9XyyGPOAgIIAASCAoA00xmfkOd9Drb3Nr9BKW/QrKGq5ipc7kIhkgq2TFoeUhh6ahBNeV5mZ3Cc/z7Ut3Ms4JnT57EkcdNHI8HjuDLo6So1Wvp31TQ8B2My3ia4EOOcX+huPYe7vIgiAYf1NscCWlvDBnO0XpyoPiBK5+3CZjSITa0/0Lug4m4V2ERkaMF6AVaLC01hLtxyzZGxj4x45wJSS0w0zfwu0u78I3CU0owGP2LxRahRfJCwK6zAmKs8dNAzGIaX9SKA8j7fChoqs+8R1OWTQQKQ1O7k69lynk8gtl5trT8TNVuGBKVn5Uz7sccjZirj+8QDQ32IFFjX1qTwJ1JnVdoAW7PUhJG6nfLukgc1AntXh9nciicPnbPMJqlzeTY1gY2HY9iPAgtmsH1XDWXbCkBFe7vjb3vBKcfZ5qn3IlEEjkTzDqUXlyxLEWVqrPH89isnmNsIanGbkeHvY3L9kpkF0E2jHMplT1u57lTFF968Kn7SIk0XwZf/WwS6WgNs5eHVElle5bRxsildyAAACFPV2IV7Pk2BtsD71g47N//XUn0jDj5gFNMCm9oekN4ZPNgtXp/oZchWW94bRTQg/F/UssqzMZZfGVGj04bPE0+D1skM34skGbHNmIuXPe5JrePpcIjDvcuI8m28dl6LFeR3ODoWj/KAk6eQAN+1n1AKevB9S28qSa0IcucgdxjiuQoYi/TYq4fY10BCBigeKXfkjsDUtih5wQg3KjRyhgfwmaNwfO1H81y6TDtjM1iQk7qcLfTIZXiQJZN5TVR70drBE06aYHRaUMsHAA4AeSxbNwV1mkc93ir2lMKmYDTU54K1JJlC8s113Ez7qz6UfnjujFbD/X4XMSUwIwYJKoZIhvcNAQkVMRYEFOIydboN98OpKf7ua5fPMOyQFsP7MDEwITAJBgUrDgMCGgUABBQWuc1Hl7c86vup3OQ2xt0QRDz2EAQIcFreC8ec5QECAggA', 'base64'), '3JKUetCz8rbsxQxToZ+FGJW+ayarYYoBXdsAwPn2dpk=');
insert into certificado_empresa values ('76006216-2', decode('MIIGSQIBAzCCBg8GCSqGSIb3DQEHAaCCBgAEggX8MIIF+DCCAvcGCSqGSIb3DQEHBqCCAugwggLkAgEAMIIC3QYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQYwDgQIsL++KeiQOXgCAggAgIICsBNvGE3hRVxpAN3PfDpNUkG2T60oBn78LPQfBA15Ln09u3XZzlH/otCe8+JzllPtXOKcOqkwbDvTTkx9iFHa4ravPDAGEjYOMuUkAP5F8dMZCdJnv4geIdRor2CJtfNFgPYaTnQXNojYLZn3CVbZ+pGEit8gbl3E2p5S0+/P8vbZhdRq4YmSbEOTyv9Ip0mSvyyUA/Rv/jbN1/UmIQu5dJFblmEd7kxqrNBEgHxBklofjhj44L2kGhHiScEucU9pJRdCJATBU5aqnkiLxwCG5Uj2avhcfmzgx7e9D1Fhtf4l/po2R94G0JS2on6Oe14PCXJ23Ggris//VKQBpJWADksTQypEr6B/DPrvpWV7/utJf35obVHIAdfh9A8Rfk+K5xnXqYdShuBHjMyIg14tWFDAkESzcsQN0NW4/7BFyn+OgSnSOz8hKgTEiRWzVJWxrVYdD7q8BJbAV6Tk6YXltfCstxgEBCb3YuCvvGcTl/c4Wl+V8VbO4J45BU3OysjqAroENzyVToGJ5DaXgL7pQ+A0tbH8KfLajl/MQUoulEDW1nOaDekvhqireeurh4rvqSaid5b/zY2KKu1TVBTa+RuRnW9249YoZEzatuV9gtt9X74TAsQoA21Dk9WL/bEJIYpMabwepwsaKIDKVziGl9LNO6Iu1FLyvc5Vza8FpMpThTPlTFKtTvnuzhZoi7pOt6VvOC9enQwVvOg4u8g95RDhNBRAUcznBLHTGlC/TNhgDwP9U0A2pW8+mIgBCzfU5OolBmEaDlzxHdNti7iYgqyZbVUMJSlrUuJtlefMtxNFnaohDmjkgZ3Zsb6YeigD54ZDynVUQWlPPrRHHFPw3MZ76OPptehvFL/ls76BkWZX57risCK3YVAWNCzZh1rcP0/27yLl+dFzMxq0JeP0BKkwggL5BgkqhkiG9w0BBwGgggLqBIIC5jCCAuIwggLeBgsqhkiG9w0BDAoBAqCCAqYwggKiMBwGCiqGSIb3DQEMAQMwDgQI0186UvNHS2UCAggABIICgFjqKcT1fa1YD9Tf/Ku+DsLrAPFEh2LV5w0on/Mmdc+CwNaGhtArrTyhzQRFqYLdwx/uUWTcQOvS/Jvq2HOh6XuVsaLUy6oZ7dS5B3T8Ljh7sJGTfBpgYK2tESzclptJl5eA5EL0pQAzuqv7KEOHxV+vD/0NR38WUfFf5aTc8DcAPYo//Et6fl0QWOv6J2ILrYjRfKmWwl4zVMlapLHB3+Z35pz1dUwC3lrVDq6waq/ns/er5ib1czg8rf3Z9i8rvRs1gukxYhKouPNYlQ5ODN5pJGo9Jh+OHc5yKUYMZiY52h0E80rt7oyypRjJ9mfKywBsbY1orHZ8c1UrNybH7PMA//AtI592DCW67Vn26PARUM+1B3mx/XpALR4m6mNZ8C8ymTwXkBRprHmJMqaUukOQjCyTCgfnerpnqTnXvraSLOmZ1dOAOYisRkkoj3kvlKtzjf1fF3qc6ZWCwQI9DgGnHx3zPxtxam6uYbO0LAA8GH6b5Q6fKVVKYyKXysBVuESztCaNunDc/f6SmUuY0h4kZtFXwbbm3BPf0zE4eMr//4x1fEX+be+VgdZUJAsB4OlTpWm4PaZpLlVNeDH6tCc9GW8El7/xFsIiTBEl/G07orFN12b5pxquW85F60MxJeXmN9AiQZvXrzjsSUYoOsBm2QLOafhg4/l8Kln2uUAi3OpB1Px2Wzc46uqabfMioI7BL7pq+a+68fJU5IaUk5X2cDi/AESJ+La5uvIQnkZm3EMX1n/U5XpqypRxlYK4xCmxaeSf31J2xQIpYs+t9mC1wtN4tsiWdR20BY1wItTm5K/jtuW+5O+z5ua01v7G7wG9HBzAfF15aSzJdiL5hOAxJTAjBgkqhkiG9w0BCRUxFgQUi0MFudlUxbTnL5IfU8kIX2btE38wMTAhMAkGBSsOAwIaBQAEFM8LROIQY3KsJusIkzn6za6HPtnxBAgJny7OEgwZJAICCAA=', 'base64'), '3JKUetCz8rbsxQxToZ+FGJW+ayarYYoBXdsAwPn2dpk=');
update datoscomunes.contribuyente_electronico set email_intercambio = 'proveedor@empresa.example' where rut = 96555666;
update proveedor set email_facturacion = 'proveedor@empresa.example' where cod_proveedor = 1;
